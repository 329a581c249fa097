/*
 * Holds one logging scope as a data row with an identifier, a name, a server connection identifier
 * and a collection of related scope items. The class stores only these values. Dirty checks,
 * default values, field loading, copying, importing and validation all go to
 * SystemContext.Current.EntityFacade.LogScopeManager. Loading the related items and saving go
 * through SystemContext.Current.DataPortal.LogScopeManager. The explicit ILogScope members use the
 * same backing fields as the public properties, so both views always stay in step.
 */
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Net.Services.V1
{
	/// <summary>
	/// Represents a logging group.
	/// </summary>
	public class LogScope : ServiceDataRowBase, ILogScope
	{
		#region Properties

		/// <summary>
		/// Gets or sets the logging scope identifier.
		/// </summary>
		public Nullable<long> LogScopeId { get { return this._LogScopeId; } set { this._LogScopeId = value; } }
		/// <summary>
		/// Shared by LogScopeId and ILogScope.LogScopeId, so setting either one changes the other;
		/// it stays null until it is assigned or loaded.
		/// </summary>
		private Nullable<long> _LogScopeId;

		/// <summary>
		/// Gets or sets the logging scope name.
		/// </summary>
		public String Name { get { return this._Name; } set { this._Name = value; } }
		/// <summary>
		/// Neither setter checks for null or length, so any string, null included, is stored as
		/// given.
		/// </summary>
		private String _Name;

		/// <summary>
		/// Gets or sets the server connection identifier.
		/// </summary>
		public Nullable<Int32> ServerConnectionId { get { return this._ServerConnectionId; } set { this._ServerConnectionId = value; } }
		private Nullable<Int32> _ServerConnectionId;

		/// <summary>
		/// Gets a value that indicates whether the object has unsaved changes.
		/// </summary>
		protected override Boolean IsDirty
		{
			// Nothing on this object tracks changes; each read asks the entity manager, so the
			// answer depends on the state the manager keeps for this instance.
			get { return SystemContext.Current.EntityFacade.LogScopeManager.IsDirty(this); }
		}

		/// <summary>
		/// Gets or sets a list of related LogScopeItem object collections.
		/// </summary>
		public LogScopeItemCollection LogScopeItems { get { return this._LogScopeItems; } set { this._LogScopeItems = value; } }
		/// <summary>
		/// Stays null until it is assigned or filled by LoadLogScopeItemsAsync; the interface
		/// setter below can also set it to null.
		/// </summary>
		private LogScopeItemCollection _LogScopeItems;

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the LogScope class.
		/// </summary>
		public LogScope()
			{  }
		/// <summary>
		/// Initializes a new instance of the LogScope class.
		/// </summary>
		/// <param name="initializeDefaultValues">true to initialize the object's properties with their default values; otherwise false.</param>
		public LogScope(Boolean initializeDefaultValues)
			: this(initializeDefaultValues, null)
			{  }
		/// <summary>
		/// Initializes a new instance of the LogScope class.
		/// </summary>
		/// <param name="initializeDefaultValues">true to initialize the object's properties with their default values; otherwise false.</param>
		/// <param name="dataRowState">The entity instance state used by the constructor.</param>
		public LogScope(Boolean initializeDefaultValues, DataRowState? dataRowState)
			: base(dataRowState)
		{
			// Defaults are applied only after base(dataRowState) has run, so the manager receives
			// a row whose state is already set. LogScope() and LogScope(false) skip this step and
			// leave every field null.
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.LogScopeManager.InitializeDefaultValues(this);
		}

		#endregion
		#region Methods

		/// <summary>
		/// Loads a list of related LogScopeItem object collections.
		/// </summary>
		/// <returns>The loaded instance of the property.</returns>
		public async Task<LogScopeItemCollection> LoadLogScopeItemsAsync()
		{
			// Passes refresh false, raisePropertyChanged true and no criteria.
			return await this.LoadLogScopeItemsAsync(false, true, null).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads a list of related LogScopeItem object collections.
		/// </summary>
		/// <param name="refresh">true to refresh the property value even if it is already set; otherwise false.</param>
		/// <param name="raisePropertyChanged">true to raise the PropertyChanged event; otherwise false.</param>
		/// <param name="criteria">The criteria used to fetch the related object collection.</param>
		/// <returns>The loaded instance of the property.</returns>
		public async Task<LogScopeItemCollection> LoadLogScopeItemsAsync(Boolean refresh, Boolean raisePropertyChanged, FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria)
		{
			// The portal call fills LogScopeItems on this instance, and its own result is not
			// used. ConfigureAwait(false) lets the rest of the method run off the caller's
			// synchronization context.
			await SystemContext.Current.DataPortal.LogScopeManager.LoadLogScopeItemsAsync(this, refresh, raisePropertyChanged, criteria).ConfigureAwait(false);
			// Returns whatever the property holds once the load finishes, which is null if nothing
			// was assigned.
			return this.LogScopeItems;
		}

		/// <summary>
		/// Loads an instance field to the current object instance.
		/// </summary>
		/// <param name="fieldId">The identifier of the instance field to load.</param>
		/// <param name="value">The value of the instance field to load.</param>
		/// <param name="cascade">true to cascade the value to related object collections if applicable; otherwise false.</param>
		public void LoadInstanceField(LogScopeField fieldId, Object value, Boolean cascade)
		{
			// Both overloads pass false for the last two arguments; the manager decides what they
			// control.
			SystemContext.Current.EntityFacade.LogScopeManager.LoadInstanceField(this, fieldId, value, cascade, false, false);
		}
		/// <summary>
		/// Loads an instance field to the current object instance.
		/// </summary>
		/// <param name="fieldName">The name of the instance field to load.</param>
		/// <param name="value">The value of the instance field to load.</param>
		/// <param name="cascade">true to cascade the value to related object collections if applicable; otherwise false.</param>
		public void LoadInstanceField(String fieldName, Object value, Boolean cascade)
		{
			// The field is picked by a string, so a misspelled name is only caught when the
			// manager handles it at run time, not at compile time.
			SystemContext.Current.EntityFacade.LogScopeManager.LoadInstanceField(this, fieldName, value, cascade, false, false);
		}

		/// <summary>
		/// Creates a copy of the current object instance.
		/// </summary>
		/// <returns>The copied instance.</returns>
		public LogScope Copy()
		{
			// The copy is built and returned by the entity manager; this class adds nothing to it.
			return SystemContext.Current.EntityFacade.LogScopeManager.Copy(this);
		}
		/// <summary>
		/// Creates a copy of the current object instance.
		/// </summary>
		/// <param name="settings">Settings used when copying the object.</param>
		/// <returns>The copied instance.</returns>
		public LogScope Copy(CopySettings settings)
		{
			return SystemContext.Current.EntityFacade.LogScopeManager.Copy(this, settings);
		}
		/// <summary>
		/// Imports the properties of another object instance into the current instance.
		/// </summary>
		/// <param name="item">The instance to import.</param>
		public void Import(ILogScope item)
		{
			// This instance is the target and item is the source: values flow from item into this
			// object.
			SystemContext.Current.EntityFacade.LogScopeManager.Import(this, item);
		}
		/// <summary>
		/// Imports the properties of another object instance into the current instance.
		/// </summary>
		/// <param name="item">The instance to import.</param>
		/// <param name="settings">Settings used when importing the object.</param>
		public void Import(ILogScope item, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.LogScopeManager.Import(this, item, settings);
		}

		/// <summary>
		/// Saves any changes made to the object.
		/// </summary>
		public async Task<LogScope> SaveItemAsync()
		{
			// The saved LogScope comes back from the data portal. Nothing here copies it into this
			// instance, so callers should keep the returned object.
			return await SystemContext.Current.DataPortal.LogScopeManager.SaveItemAsync(this).ConfigureAwait(false);
		}
		/// <summary>
		/// Saves any changes made to the object.
		/// </summary>
		/// <param name="mode">The save mode used when saving the object.</param>
		public async Task<LogScope> SaveItemAsync(SaveMode mode)
		{
			return await SystemContext.Current.DataPortal.LogScopeManager.SaveItemAsync(this, mode).ConfigureAwait(false);
		}
		/// <summary>
		/// Saves any changes made to the object.
		/// </summary>
		/// <param name="settings">Settings used when saving the object.</param>
		public async Task<LogScope> SaveItemAsync(SaveSettings settings)
		{
			return await SystemContext.Current.DataPortal.LogScopeManager.SaveItemAsync(this, settings).ConfigureAwait(false);
		}

		/// <summary>
		/// Validates the broken rules of the current object instance.
		/// </summary>
		/// <returns>A collection of broken rules.</returns>
		public BrokenRuleCollection Validate()
		{
			// Runs synchronously through the entity manager and returns the broken rules rather
			// than throwing them.
			return SystemContext.Current.EntityFacade.LogScopeManager.Validate(this);
		}
		/// <summary>
		/// Validates the broken rules of the current object instance.
		/// </summary>
		/// <param name="settings">Settings used when validating the broken rules.</param>
		/// <returns>A collection of broken rules.</returns>
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.LogScopeManager.Validate(this, settings);
		}

		#endregion
		#region ILogScope

		/// <summary>
		/// Reads and writes _LogScopeId directly, the same field as the public property.
		/// </summary>
		Nullable<long> ILogScope.LogScopeId
		{
			get { return this._LogScopeId; }
			set { this._LogScopeId = value; }
		}

		String ILogScope.Name
		{
			get { return this._Name; }
			set { this._Name = value; }
		}

		Nullable<Int32> ILogScope.ServerConnectionId
		{
			get { return this._ServerConnectionId; }
			set { this._ServerConnectionId = value; }
		}

		/// <summary>
		/// The getter compiles only because LogScopeItemCollection can be returned as
		/// IEnumerable&lt;ILogScopeItem&gt;.
		/// </summary>
		IEnumerable<ILogScopeItem> ILogScope.LogScopeItems
		{
			get { return this.LogScopeItems; }
			// The 'as' cast turns any sequence that is not a LogScopeItemCollection, such as a
			// List<ILogScopeItem>, into null, so the property ends up null.
			set { this.LogScopeItems = value as LogScopeItemCollection; }
		}

		#endregion
	}
}
