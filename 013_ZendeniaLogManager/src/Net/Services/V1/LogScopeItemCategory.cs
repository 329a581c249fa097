/*
 * Holds one data row linking a category string to a log scope item by id, plus an in-memory
 * reference to that item. The class itself only stores field values. Dirty checks, field loading,
 * copying, importing, validation and default initialization are passed to the
 * LogScopeItemCategoryManager on SystemContext.Current.EntityFacade. Asynchronous loading and
 * saving go through the manager on SystemContext.Current.DataPortal, so SystemContext.Current must
 * be set up before any of these members are used. The explicit interface members read and write
 * the same backing fields as the public properties.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Zendenia.Data;

namespace Zendenia.LogManager.Net.Services.V1
{
	public class LogScopeItemCategory : ServiceDataRowBase, Zendenia.LogManager.Data.ILogScopeItemCategory, IDataRowContextProvider
	{
		#region Fields
		private string _Category;

		private long _LogScopeItemId;

		/// <summary>
		/// The relation reference is stored apart from _LogScopeItemId, and neither setter updates
		/// the other.
		/// </summary>
		private LogScopeItem _LogScopeItem;
		#endregion

		#region Column properties
		public string Category
		{ 
			get { return this._Category; }
			set { this._Category = value; }
		}

		public long LogScopeItemId
		{ 
			get { return this._LogScopeItemId; }
			set { this._LogScopeItemId = value; }
		}
		#endregion

		#region State properties
		/// <summary>
		/// Dirty state is not tracked locally; every read asks the entity manager.
		/// </summary>
		protected override bool IsDirty
		{ 
			get { return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.IsDirty(this); }
		}
		#endregion

		#region Relation properties
		public LogScopeItem LogScopeItem
		{ 
			get { return this._LogScopeItem; }
			set { this._LogScopeItem = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Uses no refresh, raises property-changed notifications and passes no fetch criteria.
		/// </summary>
		public async Task<LogScopeItem> LoadLogScopeItemAsync()
		{
			return await this.LoadLogScopeItemAsync(false, true, null).ConfigureAwait(false);
		}

		/// <summary>
		/// The result is read from this instance's LogScopeItem property after the data-portal call
		/// finishes, not taken from the manager call.
		/// </summary>
		public async Task<LogScopeItem> LoadLogScopeItemAsync(bool refresh, bool raisePropertyChanged, FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			await SystemContext.Current.DataPortal.LogScopeItemCategoryManager.LoadLogScopeItemAsync(this, refresh, raisePropertyChanged, criteria).ConfigureAwait(false);
			return this.LogScopeItem;
		}

		/// <summary>
		/// Stores the given item under the field name "LogScopeItem" with cascade enabled, then
		/// hands back the same object.
		/// </summary>
		public LogScopeItem LoadLogScopeItem(LogScopeItem item)
		{
			this.LoadInstanceField("LogScopeItem", item, true);
			return item;
		}

		/// <summary>
		/// Both overloads pass false for the manager's two trailing flags; they differ only in
		/// naming the field by enum or by string.
		/// </summary>
		public void LoadInstanceField(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField fieldId, object value, bool cascade)
		{
			SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.LoadInstanceField(this, fieldId, value, cascade, false, false);
		}

		public void LoadInstanceField(string fieldName, object value, bool cascade)
		{
			SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.LoadInstanceField(this, fieldName, value, cascade, false, false);
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public LogScopeItemCategory Copy()
		{
			return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Copy(this);
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <param name="settings">Copy settings.</param>
		/// <returns>A copy of this instance.</returns>
		public LogScopeItemCategory Copy(CopySettings settings)
		{
			return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Copy(this, settings);
		}

		public void Import(Zendenia.LogManager.Data.ILogScopeItemCategory item)
		{
			SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Import(this, item);
		}

		public void Import(Zendenia.LogManager.Data.ILogScopeItemCategory item, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Import(this, item, settings);
		}

		/// <summary>
		/// Returns the object the data portal gives back, not this, so callers should keep the
		/// returned reference.
		/// </summary>
		public async Task<LogScopeItemCategory> SaveItemAsync()
		{
			return await SystemContext.Current.DataPortal.LogScopeItemCategoryManager.SaveItemAsync(this).ConfigureAwait(false);
		}

		public async Task<LogScopeItemCategory> SaveItemAsync(SaveMode mode)
		{
			return await SystemContext.Current.DataPortal.LogScopeItemCategoryManager.SaveItemAsync(this, mode).ConfigureAwait(false);
		}

		public async Task<LogScopeItemCategory> SaveItemAsync(SaveSettings settings)
		{
			return await SystemContext.Current.DataPortal.LogScopeItemCategoryManager.SaveItemAsync(this, settings).ConfigureAwait(false);
		}

		public BrokenRuleCollection Validate()
		{
			return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Validate(this, settings);
		}
		#endregion

		#region Interface implementation
		#region Field value properties
		string Zendenia.LogManager.Data.ILogScopeItemCategory.Category
		{
			get { return this._Category; }
			set { this._Category = value; }
		}

		long Zendenia.LogManager.Data.ILogScopeItemCategory.LogScopeItemId
		{
			get { return this._LogScopeItemId; }
			set { this._LogScopeItemId = value; }
		}
		#endregion

		#region Relation value properties
		Zendenia.LogManager.Data.ILogScopeItem Zendenia.LogManager.Data.ILogScopeItemCategory.LogScopeItem
		{
			get { return this.LogScopeItem; }
			// Because of the `as` cast, assigning an ILogScopeItem that is not a LogScopeItem
			// stores null.
			set { this.LogScopeItem = value as LogScopeItem; }
		}
		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// Skips default initialization and passes no row state to the base class.
		/// </summary>
		public LogScopeItemCategory()
		{
		}

		public LogScopeItemCategory(bool initializeDefaultValues)
			: this(initializeDefaultValues, null)
		{
		}

		public LogScopeItemCategory(bool initializeDefaultValues, DataRowState? dataRowState)
			: base(dataRowState)
		{
			// The base constructor runs before this body, so the row state is already set when the
			// manager applies default values.
			if (initializeDefaultValues) SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.InitializeDefaultValues(this);
		}
		#endregion
	}
}
