/*
 * Holds one log scope item as a data row: its field values, its parent log scope and its category
 * collection. The public properties and the explicit ILogScopeItem members read and write the same
 * backing fields, so a value set through either is seen through the other. Dirty checks, field
 * loading, copying, importing, validation and default values are handed to the entity facade's
 * LogScopeItemManager. Loading relations and saving go through the data portal's
 * LogScopeItemManager, and the load methods then return whatever that call left in the relation
 * property.
 */
using System;

namespace Zendenia.LogManager.Net.Services.V1
{
	/// <summary>
	/// Implements ILogScopeItem explicitly beside the public properties, so code holding the
	/// interface reaches the same state without depending on the concrete class.
	/// </summary>
	public class LogScopeItem : Zendenia.Data.ServiceDataRowBase, Zendenia.LogManager.Data.ILogScopeItem, Zendenia.Data.IDataRowContextProvider
	{
		#region Declarations

		private System.DateTime _CreatedTime;
		private Zendenia.Logging.EventType _EventTypeId;
		/// <summary>
		/// A plain long, so it always holds a value, zero when never set, unlike the nullable item
		/// id below.
		/// </summary>
		private long _LogScopeId;
		/// <summary>
		/// Nullable, so this item can have no identifier value at all, which a plain long could not
		/// express.
		/// </summary>
		private System.Nullable<long> _LogScopeItemId;
		private string _Message;
		private string _Title;
		private string _UserId;
		/// <summary>
		/// Nullable, so an item can carry no server connection.
		/// </summary>
		private System.Nullable<int> _ServerConnectionId;

		#endregion
		
		#region Properties

		public System.DateTime CreatedTime
		{ 
			get { return _CreatedTime; }
			set { _CreatedTime = value; }
		}

		public Zendenia.Logging.EventType EventTypeId
		{ 
			get { return _EventTypeId; }
			set { _EventTypeId = value; }
		}

		public long LogScopeId
		{ 
			get { return _LogScopeId; }
			set { _LogScopeId = value; }
		}

		public System.Nullable<long> LogScopeItemId
		{ 
			get { return _LogScopeItemId; }
			set { _LogScopeItemId = value; }
		}

		public string Message
		{ 
			get { return _Message; }
			set { _Message = value; }
		}

		public string Title
		{ 
			get { return _Title; }
			set { _Title = value; }
		}

		public string UserId
		{ 
			get { return _UserId; }
			set { _UserId = value; }
		}

		public System.Nullable<int> ServerConnectionId
		{ 
			get { return _ServerConnectionId; }
			set { _ServerConnectionId = value; }
		}
		
		/// <summary>
		/// Tells whether if the item is dirty (a field value has been changed).
		/// </summary>
		protected override bool IsDirty => SystemContext.Current.EntityFacade.LogScopeItemManager.IsDirty(this);

		#region Explicit interface implementations

		/// <summary>
		/// These accessors touch the backing fields directly rather than the public properties, so
		/// logic added to a public setter will not run when a value is set through the interface.
		/// </summary>
		System.DateTime Zendenia.LogManager.Data.ILogScopeItem.CreatedTime
		{ 
			get { return _CreatedTime; }
			set { _CreatedTime = value; }
		}

		Zendenia.Logging.EventType Zendenia.LogManager.Data.ILogScopeItem.EventTypeId
		{ 
			get { return _EventTypeId; }
			set { _EventTypeId = value; }
		}

		long Zendenia.LogManager.Data.ILogScopeItem.LogScopeId
		{ 
			get { return _LogScopeId; }
			set { _LogScopeId = value; }
		}

		System.Nullable<long> Zendenia.LogManager.Data.ILogScopeItem.LogScopeItemId
		{ 
			get { return _LogScopeItemId; }
			set { _LogScopeItemId = value; }
		}

		string Zendenia.LogManager.Data.ILogScopeItem.Message
		{ 
			get { return _Message; }
			set { _Message = value; }
		}

		string Zendenia.LogManager.Data.ILogScopeItem.Title
		{ 
			get { return _Title; }
			set { _Title = value; }
		}

		string Zendenia.LogManager.Data.ILogScopeItem.UserId
		{ 
			get { return _UserId; }
			set { _UserId = value; }
		}

		System.Nullable<int> Zendenia.LogManager.Data.ILogScopeItem.ServerConnectionId
		{ 
			get { return _ServerConnectionId; }
			set { _ServerConnectionId = value; }
		}

		/// <summary>
		/// The setter casts with "as", so any ILogScope that is not the concrete LogScope is stored
		/// as null and clears the relation instead of throwing.
		/// </summary>
		Zendenia.LogManager.Data.ILogScope Zendenia.LogManager.Data.ILogScopeItem.LogScope
		{ 
			get { return LogScope; }
			set { LogScope = value as Zendenia.LogManager.Net.Services.V1.LogScope; }
		}

		/// <summary>
		/// Same cast rule: an enumerable that is not a LogScopeItemCategoryCollection, such as a
		/// plain list, leaves the property null.
		/// </summary>
		System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> Zendenia.LogManager.Data.ILogScopeItem.LogScopeItemCategories
		{ 
			get { return LogScopeItemCategories; }
			set { LogScopeItemCategories = value as Zendenia.LogManager.Net.Services.V1.LogScopeItemCategoryCollection; }
		}

		#endregion

		#endregion
		
		#region Relation properties

		private Zendenia.LogManager.Net.Services.V1.LogScope _LogScope;
		public Zendenia.LogManager.Net.Services.V1.LogScope LogScope
		{ 
			get { return _LogScope; }
			set { _LogScope = value; }
		}

		private Zendenia.LogManager.Net.Services.V1.LogScopeItemCategoryCollection _LogScopeItemCategories;
		public Zendenia.LogManager.Net.Services.V1.LogScopeItemCategoryCollection LogScopeItemCategories
		{ 
			get { return _LogScopeItemCategories; }
			set { _LogScopeItemCategories = value; }
		}

		/// <summary>
		/// Default overload: no refresh, raise property change notifications, and no fetch
		/// criteria.
		/// </summary>
		public async System.Threading.Tasks.Task<LogManager.Net.Services.V1.LogScopeItemCategoryCollection> LoadLogScopeItemCategoriesAsync()
		{
			return await LoadLogScopeItemCategoriesAsync(false, true, null).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<LogManager.Net.Services.V1.LogScopeItemCategoryCollection> LoadLogScopeItemCategoriesAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			// The manager call is awaited first; the result is then read back from the property,
			// so it is whatever the manager stored there, possibly null.
			await SystemContext.Current.DataPortal.LogScopeItemManager.LoadLogScopeItemCategoriesAsync(this, refresh, raisePropertyChanged, criteria).ConfigureAwait(false);
			return LogScopeItemCategories;
		}

		public async System.Threading.Tasks.Task<LogManager.Net.Services.V1.LogScope> LoadLogScopeAsync()
		{
			// Same defaults as the categories loader: no refresh, notifications raised, no
			// criteria.
			return await LoadLogScopeAsync(false, true, null).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<LogManager.Net.Services.V1.LogScope> LoadLogScopeAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			// As with the categories, the parent scope is read from the property after the manager
			// has finished.
			await SystemContext.Current.DataPortal.LogScopeItemManager.LoadLogScopeAsync(this, refresh, raisePropertyChanged, criteria).ConfigureAwait(false);
			return LogScope;
		}

		public Zendenia.LogManager.Net.Services.V1.LogScope LoadLogScope(Zendenia.LogManager.Net.Services.V1.LogScope item)
		{
			// Sets the relation by its string field name with cascade on, and returns the argument
			// passed in rather than re-reading the property.
			LoadInstanceField("LogScope", item, true);
			return item;
		}
		#endregion
		
		#region Methods

		/// <summary>
		/// Loads an instance field.
		/// </summary>
		/// <param name="fieldId">Field to set.</param>
		/// <param name="value">Field value.</param>
		/// <param name="cascade">Whether to cascade the load to child objects.</param>
		public void LoadInstanceField(Zendenia.LogManager.Data.Fields.LogScopeItemField fieldId, object value, bool cascade)
		{
			// The two trailing flags are always false from this class; only the field, value and
			// cascade come from the caller.
			SystemContext.Current.EntityFacade.LogScopeItemManager.LoadInstanceField(this, fieldId, value, cascade, false, false); 
		}

		/// <summary>
		/// Loads an instance field.
		/// </summary>
		/// <param name="fieldName">Field to set.</param>
		/// <param name="value">Field value.</param>
		/// <param name="cascade">Whether to cascade the load to child objects.</param>
		public void LoadInstanceField(string fieldName, object value, bool cascade)
		{
			// Same as the overload above, but the field is named by a string, so a misspelt name
			// is not caught at compile time.
			SystemContext.Current.EntityFacade.LogScopeItemManager.LoadInstanceField(this, fieldName, value, cascade, false, false); 
		}
	
		public Zendenia.LogManager.Net.Services.V1.LogScopeItem Copy()
		{
			// Copying is left entirely to the manager; this overload passes no settings.
			return SystemContext.Current.EntityFacade.LogScopeItemManager.Copy(this); 
		}

		public Zendenia.LogManager.Net.Services.V1.LogScopeItem Copy(Zendenia.Data.CopySettings settings)
		{
			return SystemContext.Current.EntityFacade.LogScopeItemManager.Copy(this, settings); 
		}

		public void Import(Zendenia.LogManager.Data.ILogScopeItem item)
		{
			// Fills this object from any ILogScopeItem, which need not be the concrete class.
			SystemContext.Current.EntityFacade.LogScopeItemManager.Import(this, item);
		}

		public void Import(Zendenia.LogManager.Data.ILogScopeItem item, Zendenia.Data.CopySettings settings)
		{
			SystemContext.Current.EntityFacade.LogScopeItemManager.Import(this, item, settings);
		}
		
		public async System.Threading.Tasks.Task<LogManager.Net.Services.V1.LogScopeItem> SaveItemAsync()
		{
			// Returns the instance the manager hands back; nothing here requires it to be this
			// object, so callers should keep the returned value.
			return await SystemContext.Current.DataPortal.LogScopeItemManager.SaveItemAsync(this).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<LogManager.Net.Services.V1.LogScopeItem> SaveItemAsync(Zendenia.Data.SaveMode mode)
		{
			// Same save, with a caller-chosen save mode passed through unchanged.
			return await SystemContext.Current.DataPortal.LogScopeItemManager.SaveItemAsync(this, mode).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<LogManager.Net.Services.V1.LogScopeItem> SaveItemAsync(Zendenia.Data.SaveSettings settings)
		{
			// Same save, with caller-supplied settings passed through unchanged.
			return await SystemContext.Current.DataPortal.LogScopeItemManager.SaveItemAsync(this, settings).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Validates the object.
		/// </summary>
		/// <returns>Broken rules.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// The rule checks are done by the manager; this overload passes no validation
			// settings.
			return SystemContext.Current.EntityFacade.LogScopeItemManager.Validate(this); 
		}

		/// <summary>
		/// Validates the object.
		/// </summary>
		/// <returns>Broken rules.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.LogScopeItemManager.Validate(this, settings); 
		}

		#endregion
		
		#region Constructors

		/// <summary>
		/// Leaves every field at its language default and sets no row state, since no base
		/// constructor argument is given.
		/// </summary>
		public LogScopeItem()
		{
		}

		/// <summary>
		/// Chains to the full constructor with a null row state.
		/// </summary>
		public LogScopeItem(bool initializeDefaultValues)
			:this(initializeDefaultValues, null)
		{
		}

		public LogScopeItem(bool initializeDefaultValues, Zendenia.Data.DataRowState? dataRowState)
			:base(dataRowState)
		{
			// Runs only after the base constructor has applied the row state, and only when the
			// flag is true; otherwise fields keep language defaults.
			if (initializeDefaultValues) SystemContext.Current.EntityFacade.LogScopeItemManager.InitializeDefaultValues(this);
		}

		#endregion
		
    }
}
