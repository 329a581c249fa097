using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.AuthorizationManager.UI.Entities.Core;
using Zendenia.Business;
using Zendenia.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Holds the scope settings and its four child collections. Field storage, change tracking and
	/// validation are delegated to AuthorizationScopeManager in SystemContext.Current.
	/// </summary>
	public sealed class AuthorizationScope : BusinessBase, IAuthorizationScope, IDataRowContextProvider
	{
		#region Constructor

		public AuthorizationScope() { }
		/// <summary>
		/// Creates the entity with an explicit starting row state, which the base class keeps.
		/// </summary>
		public AuthorizationScope(Nullable<DataRowState> dataRowState)
			: base(dataRowState)
		{
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Only reflects the loaded collection. Users not yet fetched from the data portal are not
		/// counted.
		/// </summary>
		public bool HasUser
		{
			get
			{
				// A collection that was never loaded counts as "no users", the same as an empty
				// one.
				if (this.AuthorizationScopeUsers == null)
					return false;
				return this.AuthorizationScopeUsers.Count > 0;
			}
		}
		/// <summary>
		/// Gets a value that indicates whether the item is selected or not.
		/// </summary>
		public bool IsSelected
		{
			get { return _IsSelected; }
			// Selection is UI-only state kept outside LoadInstanceField, so it is not tracked as a
			// data change. It raises the notification on every set, even when the value is the
			// same.
			set
			{
				_IsSelected = value;
				base.OnPropertyChanged(nameof(IsSelected), true, false);
			}
		}
		/// <summary>
		/// Adds one child user. Calling it twice with the same userId adds two entries, since
		/// nothing checks for duplicates.
		/// </summary>
		public void AddUser(string userId)
		{
			// Creates the collection on first use, so the first added user never hits a null
			// collection.
			if (this.AuthorizationScopeUsers == null)
				this.AuthorizationScopeUsers = new AuthorizationScopeUserCollection();
			var childItem = new AuthorizationScopeUser()
			{
				UserId = userId,
				UserContext = this.DefaultUserContext
			};
			// A scope that was never saved has no key yet. Its child then keeps its default
			// AuthorizationScopeId until the key is set elsewhere.
			if (this.AuthorizationScopeId.HasValue)
				childItem.AuthorizationScopeId = this.AuthorizationScopeId.Value;
			this.AuthorizationScopeUsers.Add(childItem);
		}
		/// <summary>
		/// Overwrites UserId on every child with the same value. With two or more children they all
		/// end up sharing one user id. It does nothing when no collection is loaded.
		/// </summary>
		public void SetUserId(string userId)
		{
			if (this.AuthorizationScopeUsers == null)
				return;
			foreach (var item in this.AuthorizationScopeUsers)
				item.UserId = userId;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The unique key of the authorization scope.
		/// </summary>
		public Nullable<Int64> AuthorizationScopeId
		{
			get
			{
				var value = new PropertyEventData<Nullable<Int64>>(_AuthorizationScopeId);
				return value.Value;
			}
			// Internal, because the key comes from the data layer and must not be set by UI code.
			internal set
			{
				// The value is normalised by ValidationManager before the change event sees it, so
				// e.Value can differ from the assigned value.
				var validValue = ValidationManager.GetValidInt64(value);
				var e = new PropertyChangeEventData<Nullable<Int64>>(validValue, _AuthorizationScopeId);
				// A cancelled change event drops the write and keeps the old value.
				if (!e.Cancel)
				{
					// Scalar setters pass true for cascade, raisePropertyChanged and updateState,
					// so every accepted write notifies clients and updates the row state through
					// the manager.
					LoadInstanceField("AuthorizationScopeId", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// The default access level that defines how authorization scope resource actions are validated.
		/// </summary>
		public AuthorizationScopeAccessLevel DefaultResourceActionAccessLevel
		{
			get
			{
				var value = new PropertyEventData<AuthorizationScopeAccessLevel>(_DefaultResourceActionAccessLevel);
				return value.Value;
			}
			set
			{
				var e = new PropertyChangeEventData<AuthorizationScopeAccessLevel>(value, _DefaultResourceActionAccessLevel);
				if (!e.Cancel)
				{
					LoadInstanceField("DefaultResourceActionAccessLevel", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// The default access level that defines how authorization scope resource items are validated.
		/// </summary>
		public AuthorizationScopeAccessLevel DefaultResourceItemAccessLevel
		{
			get
			{
				var value = new PropertyEventData<AuthorizationScopeAccessLevel>(_DefaultResourceItemAccessLevel);
				return value.Value;
			}
			set
			{
				var e = new PropertyChangeEventData<AuthorizationScopeAccessLevel>(value, _DefaultResourceItemAccessLevel);
				if (!e.Cancel)
				{
					LoadInstanceField("DefaultResourceItemAccessLevel", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// The default user context to apply.
		/// </summary>
		public string DefaultUserContext
		{
			get
			{
				var value = new PropertyEventData<string>(_DefaultUserContext);
				return value.Value;
			}
			set
			{
				// Unlike Name, no length limit is passed here.
				var validValue = ValidationManager.GetValidString(value, false);
				var e = new PropertyChangeEventData<string>(validValue, _DefaultUserContext);
				if (!e.Cancel)
				{
					LoadInstanceField("DefaultUserContext", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Indicates whether the entity is enabled or not.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				var value = new PropertyEventData<bool>(_IsEnabled);
				return value.Value;
			}
			set
			{
				var e = new PropertyChangeEventData<bool>(value, _IsEnabled);
				if (!e.Cancel)
				{
					LoadInstanceField("IsEnabled", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// The policy that defines how users are validated against the user store.
		/// </summary>
		public MissingUserPolicy MissingUserPolicyId
		{
			get
			{
				var value = new PropertyEventData<MissingUserPolicy>(_MissingUserPolicyId);
				return value.Value;
			}
			set
			{
				var e = new PropertyChangeEventData<MissingUserPolicy>(value, _MissingUserPolicyId);
				if (!e.Cancel)
				{
					LoadInstanceField("MissingUserPolicyId", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// The name of the authorization scope.
		/// </summary>
		public string Name
		{
			get
			{
				var value = new PropertyEventData<string>(_Name);
				return value.Value;
			}
			set
			{
				// Name is passed through GetValidString with a limit of 500. Longer input is
				// handled by ValidationManager before it is stored.
				var validValue = ValidationManager.GetValidString(value, false, 500);
				var e = new PropertyChangeEventData<string>(validValue, _Name);
				if (!e.Cancel)
				{
					LoadInstanceField("Name", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Indicates whether active users are required or not.
		/// </summary>
		public bool RequireActiveUser
		{
			get
			{
				var value = new PropertyEventData<bool>(_RequireActiveUser);
				return value.Value;
			}
			set
			{
				var e = new PropertyChangeEventData<bool>(value, _RequireActiveUser);
				if (!e.Cancel)
				{
					LoadInstanceField("RequireActiveUser", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// The policy that defines how resource item actions are validated.
		/// </summary>
		public ResourceItemActionPolicy ResourceItemPolicyId
		{
			get
			{
				var value = new PropertyEventData<ResourceItemActionPolicy>(_ResourceItemPolicyId);
				return value.Value;
			}
			set
			{
				var e = new PropertyChangeEventData<ResourceItemActionPolicy>(value, _ResourceItemPolicyId);
				if (!e.Cancel)
				{
					LoadInstanceField("ResourceItemPolicyId", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// The server connection identifier.
		/// </summary>
		public Nullable<Int32> ServerConnectionId
		{
			get
			{
				var value = new PropertyEventData<Nullable<Int32>>(_ServerConnectionId);
				return value.Value;
			}
			set
			{
				// Null is allowed, matching the nullable backing field that defaults to null.
				var validValue = ValidationManager.GetValidInt32(value);
				var e = new PropertyChangeEventData<Nullable<Int32>>(validValue, _ServerConnectionId);
				if (!e.Cancel)
				{
					LoadInstanceField("ServerConnectionId", e.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// The exports related to the current entity.
		/// </summary>
		public AuthorizationScopeExportCollection AuthorizationScopeExports
		{
			get
			{
				return _AuthorizationScopeExports;
			}
			internal set
			{
				// The internal setter passes raisePropertyChanged and updateState as false.
				// Replacing the collection this way notifies no bindings and leaves the row state
				// alone, unlike LoadAuthorizationScopeExports, which does raise property changed.
				LoadInstanceField("AuthorizationScopeExports", value, true, false, false);
			}
		}
		/// <summary>
		/// The resource actions related to the current entity.
		/// </summary>
		public AuthorizationScopeResourceActionCollection AuthorizationScopeResourceActions
		{
			get
			{
				return _AuthorizationScopeResourceActions;
			}
			internal set
			{
				// Like the exports setter, this notifies no bindings and does not update the
				// state.
				LoadInstanceField("AuthorizationScopeResourceActions", value, true, false, false);
			}
		}
		/// <summary>
		/// The resource items related to the current entity.
		/// </summary>
		public AuthorizationScopeResourceItemCollection AuthorizationScopeResourceItems
		{
			get
			{
				return _AuthorizationScopeResourceItems;
			}
			internal set
			{
				// Like the exports setter, this notifies no bindings and does not update the
				// state.
				LoadInstanceField("AuthorizationScopeResourceItems", value, true, false, false);
			}
		}
		/// <summary>
		/// Gets the authorization scope users.
		/// </summary>
		public AuthorizationScopeUserCollection AuthorizationScopeUsers
		{
			get
			{
				return _AuthorizationScopeUsers;
			}
			internal set
			{
				// AddUser also creates the collection through this setter, so bindings get no
				// notice that the collection was created.
				LoadInstanceField("AuthorizationScopeUsers", value, true, false, false);
			}
		}
		/// <summary>
		/// Gets the unique key of the entity as determined by the entity factory. 
		/// </summary>
		protected override string DataRowStorageKey
		{
			// The key is computed by the manager on each read, so it follows the current field
			// values, such as the id after a save.
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeManager.GetKey(this); }
		}
		/// <summary>
		/// Gets a value indicating whether an asynchronous operation associated with the current Entity is processing or not.
		/// </summary>
		public override bool DataRowIsBusy
		{
			// Busy state is held by the manager rather than the entity, so it is read fresh on
			// every call.
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeManager.DataRowIsBusy(this); }
		}
		/// <summary>
		/// Gets a value indicating whether the current entity has been changed or not.
		/// </summary>
		public override bool DataRowStateIsDirty
		{
			// Dirty tracking lives in the manager. Writes through the explicit interface members
			// bypass it.
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeManager.DataRowStateIsDirty(this); }
		}
		/// <summary>
		/// Loads the current collection of AuthorizationScopeExport.
		/// </summary>
		/// <param name="value">The new collection of AuthorizationScopeExport.</param>
		public void LoadAuthorizationScopeExports(AuthorizationScopeExportCollection value)
		{
			// Raises property changed but leaves the entity state untouched, so loading children
			// does not mark the scope dirty.
			LoadInstanceField("AuthorizationScopeExports", value, true, true, false);
		}
		/// <summary>
		/// Loads the current collection of AuthorizationScopeResourceAction.
		/// </summary>
		/// <param name="value">The new collection of AuthorizationScopeResourceAction.</param>
		public void LoadAuthorizationScopeResourceActions(AuthorizationScopeResourceActionCollection value)
		{
			LoadInstanceField("AuthorizationScopeResourceActions", value, true, true, false);
		}
		/// <summary>
		/// Loads the current collection of AuthorizationScopeResourceItem.
		/// </summary>
		/// <param name="value">The new collection of AuthorizationScopeResourceItem.</param>
		public void LoadAuthorizationScopeResourceItems(AuthorizationScopeResourceItemCollection value)
		{
			LoadInstanceField("AuthorizationScopeResourceItems", value, true, true, false);
		}
		/// <summary>
		/// Loads the current collection of AuthorizationScopeUser.
		/// </summary>
		/// <param name="value">The new collection of AuthorizationScopeUser.</param>
		public void LoadAuthorizationScopeUsers(AuthorizationScopeUserCollection value)
		{
			LoadInstanceField("AuthorizationScopeUsers", value, true, true, false);
		}
		/// <summary>
		/// Loads the exports related to the current entity.
		/// </summary>
		public async Task<AuthorizationScopeExportCollection> LoadAuthorizationScopeExportsAsync()
		{
			// This default overload uses refresh false, raise property changed true, no extra
			// criteria and no strategy context. An already loaded collection is therefore not
			// fetched again.
			var result = await this.LoadAuthorizationScopeExportsAsync(false, true, null, null).ConfigureAwait(false);
			return result;
		}
		/// <summary>
		/// Loads the exports related to the current entity.
		/// </summary>
		/// <param name="refresh">Specifies whether to refresh an already loaded collection.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify clients that a property value has changed.</param>
		/// <param name="criteria">An additional selection criteria.</param>
		/// <param name="strategyContext">The context to use when applying a custom data handling strategy.</param>
		public async Task<AuthorizationScopeExportCollection> LoadAuthorizationScopeExportsAsync(bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeExportField, AuthorizationScopeExportRelation> criteria, string strategyContext)
		{
			// The data portal fills the AuthorizationScopeExports property on this instance. The
			// method then returns whatever that property holds after the load.
			await SystemContext.Current.DataPortal.AuthorizationScopeManager.LoadAuthorizationScopeExportsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
			return this.AuthorizationScopeExports;
		}
		/// <summary>
		/// Loads the resource actions related to the current entity.
		/// </summary>
		public async Task<AuthorizationScopeResourceActionCollection> LoadAuthorizationScopeResourceActionsAsync()
		{
			// Same defaults as LoadAuthorizationScopeExportsAsync(): no refresh, notify, no
			// criteria.
			var result = await this.LoadAuthorizationScopeResourceActionsAsync(false, true, null, null).ConfigureAwait(false);
			return result;
		}
		/// <summary>
		/// Loads the resource actions related to the current entity.
		/// </summary>
		/// <param name="refresh">Specifies whether to refresh an already loaded collection.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify clients that a property value has changed.</param>
		/// <param name="criteria">An additional selection criteria.</param>
		/// <param name="strategyContext">The context to use when applying a custom data handling strategy.</param>
		public async Task<AuthorizationScopeResourceActionCollection> LoadAuthorizationScopeResourceActionsAsync(bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> criteria, string strategyContext)
		{
			// The portal fills the property, and the property is returned afterwards.
			await SystemContext.Current.DataPortal.AuthorizationScopeManager.LoadAuthorizationScopeResourceActionsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
			return this.AuthorizationScopeResourceActions;
		}
		/// <summary>
		/// Loads the resource items related to the current entity.
		/// </summary>
		public async Task<AuthorizationScopeResourceItemCollection> LoadAuthorizationScopeResourceItemsAsync()
		{
			// Same defaults as the other parameterless loaders.
			var result = await this.LoadAuthorizationScopeResourceItemsAsync(false, true, null, null).ConfigureAwait(false);
			return result;
		}
		/// <summary>
		/// Loads the resource items related to the current entity.
		/// </summary>
		/// <param name="refresh">Specifies whether to refresh an already loaded collection.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify clients that a property value has changed.</param>
		/// <param name="criteria">An additional selection criteria.</param>
		/// <param name="strategyContext">The context to use when applying a custom data handling strategy.</param>
		public async Task<AuthorizationScopeResourceItemCollection> LoadAuthorizationScopeResourceItemsAsync(bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> criteria, string strategyContext)
		{
			// The portal fills the property, and the property is returned afterwards.
			await SystemContext.Current.DataPortal.AuthorizationScopeManager.LoadAuthorizationScopeResourceItemsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
			return this.AuthorizationScopeResourceItems;
		}
		/// <summary>
		/// Loads the authorization scope users.
		/// </summary>
		public async Task<AuthorizationScopeUserCollection> LoadAuthorizationScopeUsersAsync()
		{
			// Same defaults as the other parameterless loaders.
			var result = await this.LoadAuthorizationScopeUsersAsync(false, true, null, null).ConfigureAwait(false);
			return result;
		}
		/// <summary>
		/// Loads the authorization scope users.
		/// </summary>
		/// <param name="refresh">Specifies whether to refresh an already loaded collection.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify clients that a property value has changed.</param>
		/// <param name="criteria">An additional selection criteria.</param>
		/// <param name="strategyContext">The context to use when applying a custom data handling strategy.</param>
		public async Task<AuthorizationScopeUserCollection> LoadAuthorizationScopeUsersAsync(bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeUserField, AuthorizationScopeUserRelation> criteria, string strategyContext)
		{
			// The portal fills the property, and the property is returned afterwards.
			await SystemContext.Current.DataPortal.AuthorizationScopeManager.LoadAuthorizationScopeUsersAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
			return this.AuthorizationScopeUsers;
		}
		/// <summary>
		/// Loads a field value without tracking changes.
		/// </summary>
		/// <param name="fieldId">The unique identifier of the field.</param>
		/// <param name="value">The new value.</param>
		/// <param name="cascade">Defines whether related properties or child items will be notified that the current property value has changed.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify clients that a property value has changed.</param>
		/// <param name="updateState">Specifies whether the entity state should be updated or not.</param>
		public void LoadInstanceField(AuthorizationScopeField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// Despite the summary, a caller passing updateState true does get the entity state
			// updated. The flags decide how the change is tracked.
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Loads a field value without tracking changes.
		/// </summary>
		/// <param name="fieldName">The name of the field.</param>
		/// <param name="value">The new value.</param>
		/// <param name="cascade">Defines whether related properties or child items will be notified that the current property value has changed.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify clients that a property value has changed.</param>
		/// <param name="updateState">Specifies whether the entity state should be updated or not.</param>
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Accepts the current changes made to the entity object and its children since it was created or last saved.
		/// </summary>
		public void AcceptChanges()
		{
			// Accepts changes for the children as well, as the summary states, so child edits stop
			// counting as pending after this call.
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.AcceptChanges(this);
		}
		/// <summary>
		/// Copies the current item.
		/// </summary>
		public AuthorizationScope Copy()
		{
			// Null settings leave the copy behaviour to the manager's defaults.
			return this.Copy(null);
		}
		/// <summary>
		/// Copies the current item.
		/// </summary>
		/// <param name="settings">The settings to use when copying the item.</param>
		public AuthorizationScope Copy(CopySettings settings)
		{
			var result = SystemContext.Current.EntityFacade.AuthorizationScopeManager.Copy(this, settings);
			return result;
		}
		public void Import(IAuthorizationScope item)
		{
			// Null settings leave the import behaviour to the manager's defaults.
			this.Import(item, null);
		}
		public void Import(IAuthorizationScope item, CopySettings settings)
		{
			// Fields are read from item into this instance. The direction is the reverse of Copy.
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.Import(this, item, settings);
		}
		/// <summary>
		/// Saves the current item changes.
		/// </summary>
		public async Task<AuthorizationScope> SaveItemAsync()
		{
			// Returns the entity produced by the save, which may not be this same instance.
			// Callers should continue with the returned object.
			return await SystemContext.Current.DataPortal.AuthorizationScopeManager.SaveItemAsync(this).ConfigureAwait(false);
		}
		/// <summary>
		/// Saves the current item changes.
		/// </summary>
		/// <param name="mode">The type of save operation.</param>
		public async Task<AuthorizationScope> SaveItemAsync(SaveMode mode)
		{
			return await SystemContext.Current.DataPortal.AuthorizationScopeManager.SaveItemAsync(this, mode).ConfigureAwait(false);
		}
		/// <summary>
		/// Saves the current item changes.
		/// </summary>
		/// <param name="settings">Settings that configures the save operation.</param>
		public async Task<AuthorizationScope> SaveItemAsync(SaveSettings settings)
		{
			return await SystemContext.Current.DataPortal.AuthorizationScopeManager.SaveItemAsync(this, settings).ConfigureAwait(false);
		}
		/// <summary>
		/// Validates the business rules and returns broken rules.
		/// </summary>
		public BrokenRuleCollection Validate()
		{
			// Returns broken rules rather than throwing. An empty result means no rule was broken.
			return SystemContext.Current.EntityFacade.AuthorizationScopeManager.Validate(this);
		}
		/// <summary>
		/// Validates the business rules and returns broken rules.
		/// </summary>
		/// <param name="settings">Settings that configure the validation process.</param>
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeManager.Validate(this, settings);
		}
		/// <summary>
		/// Initializes the current instance.
		/// </summary>
		public void Initialize()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.Initialize(this);
		}
		/// <summary>
		/// Initializes the current instance.
		/// </summary>
		/// <param name="settings">The settings to use when initializing the current instance.</param>
		public void Initialize(InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.Initialize(this, settings);
		}
		#endregion

		#region IAuthorizationScope Implementation

        /// <summary>
        /// These explicit interface members read and write the backing fields directly. They skip
        /// the validation, the cancel check and LoadInstanceField, so writes made through
        /// IAuthorizationScope raise no property change and leave the entity state as it is.
        /// </summary>
        Nullable<Int64> IAuthorizationScope.AuthorizationScopeId { get { return _AuthorizationScopeId; } set { _AuthorizationScopeId = value; } }
		AuthorizationScopeAccessLevel IAuthorizationScope.DefaultResourceActionAccessLevel { get { return _DefaultResourceActionAccessLevel; } set { _DefaultResourceActionAccessLevel = value; } }
		AuthorizationScopeAccessLevel IAuthorizationScope.DefaultResourceItemAccessLevel { get { return _DefaultResourceItemAccessLevel; } set { _DefaultResourceItemAccessLevel = value; } }
		string IAuthorizationScope.DefaultUserContext { get { return _DefaultUserContext; } set { _DefaultUserContext = value; } }
		bool IAuthorizationScope.IsEnabled { get { return _IsEnabled; } set { _IsEnabled = value; } }
		MissingUserPolicy IAuthorizationScope.MissingUserPolicyId { get { return _MissingUserPolicyId; } set { _MissingUserPolicyId = value; } }
		string IAuthorizationScope.Name { get { return _Name; } set { _Name = value; } }
		bool IAuthorizationScope.RequireActiveUser { get { return _RequireActiveUser; } set { _RequireActiveUser = value; } }
		ResourceItemActionPolicy IAuthorizationScope.ResourceItemPolicyId { get { return _ResourceItemPolicyId; } set { _ResourceItemPolicyId = value; } }
		Nullable<Int32> IAuthorizationScope.ServerConnectionId { get { return _ServerConnectionId; } set { _ServerConnectionId = value; } }
		IEnumerable<IAuthorizationScopeExport> IAuthorizationScope.AuthorizationScopeExports { get { return _AuthorizationScopeExports; } }
		/// <summary>
		/// UpdateChildProperty gets the old collection before the field is replaced, so this order
		/// must stay. The "as" cast stores null when items is a provider of another type.
		/// </summary>
		void IAuthorizationScope.SetAuthorizationScopeExports(IDataRowProvider<IAuthorizationScopeExport> items) { this.UpdateChildProperty(_AuthorizationScopeExports, items); _AuthorizationScopeExports = items as AuthorizationScopeExportCollection; }
		IEnumerable<IAuthorizationScopeResourceAction> IAuthorizationScope.AuthorizationScopeResourceActions { get { return _AuthorizationScopeResourceActions; } }
		void IAuthorizationScope.SetAuthorizationScopeResourceActions(IDataRowProvider<IAuthorizationScopeResourceAction> items) { this.UpdateChildProperty(_AuthorizationScopeResourceActions, items); _AuthorizationScopeResourceActions = items as AuthorizationScopeResourceActionCollection; }
		IEnumerable<IAuthorizationScopeResourceItem> IAuthorizationScope.AuthorizationScopeResourceItems { get { return _AuthorizationScopeResourceItems; } }
		void IAuthorizationScope.SetAuthorizationScopeResourceItems(IDataRowProvider<IAuthorizationScopeResourceItem> items) { this.UpdateChildProperty(_AuthorizationScopeResourceItems, items); _AuthorizationScopeResourceItems = items as AuthorizationScopeResourceItemCollection; }
		IEnumerable<IAuthorizationScopeUser> IAuthorizationScope.AuthorizationScopeUsers { get { return _AuthorizationScopeUsers; } }
		void IAuthorizationScope.SetAuthorizationScopeUsers(IDataRowProvider<IAuthorizationScopeUser> items) { this.UpdateChildProperty(_AuthorizationScopeUsers, items); _AuthorizationScopeUsers = items as AuthorizationScopeUserCollection; }
		#endregion

		#region Private Members

		private Nullable<Int64> _AuthorizationScopeId = null;
		/// <summary>
		/// Both default access levels start at Deny until they are set otherwise.
		/// </summary>
		private AuthorizationScopeAccessLevel _DefaultResourceActionAccessLevel = AuthorizationScopeAccessLevel.Deny;
		private AuthorizationScopeAccessLevel _DefaultResourceItemAccessLevel = AuthorizationScopeAccessLevel.Deny;
		/// <summary>
		/// String fields start empty rather than null, so readers of a new instance get an empty
		/// string.
		/// </summary>
		private string _DefaultUserContext = string.Empty;
		private bool _IsEnabled = false;
		private MissingUserPolicy _MissingUserPolicyId = MissingUserPolicy.Default;
		private string _Name = string.Empty;
		private bool _RequireActiveUser = false;
		/// <summary>
		/// MatchResourceId is the default resource item policy for a new instance.
		/// </summary>
		private ResourceItemActionPolicy _ResourceItemPolicyId = ResourceItemActionPolicy.MatchResourceId;
		private Nullable<Int32> _ServerConnectionId = null;
		private AuthorizationScopeExportCollection _AuthorizationScopeExports;
		private AuthorizationScopeResourceActionCollection _AuthorizationScopeResourceActions;
		private AuthorizationScopeResourceItemCollection _AuthorizationScopeResourceItems;
		private AuthorizationScopeUserCollection _AuthorizationScopeUsers;
		private bool _IsSelected;
		#endregion
	}
}
