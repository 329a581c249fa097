/*
 * Holds one resource-action entry of an authorization scope for the user interface: its access
 * level, its texts for resources, actions and sub-actions, two flags, its parent scope and its
 * claims collection. Public reads wrap a private field in PropertyEventData and return its Value.
 * Public writes pass through validation helpers and change-event data, then hand the field name
 * and value to the entity facade's manager through LoadInstanceField. The explicit interface
 * members give the data layer direct access to the same fields without that pipeline. Loading
 * related data, saving, copying, importing, validating and initializing all go to managers reached
 * through SystemContext.Current, so this class holds state but little logic of its own.
 */
namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed class AuthorizationScopeResourceAction : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBase, Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction, Zendenia.Data.IDataRowContextProvider
	{
		#region Members
		/// <summary>
		/// Starts at None, so CanEditClaims is false for a new instance until AccessLevel is set to
		/// one of the two enumerated levels.
		/// </summary>
		private Zendenia.AuthorizationManager.Data.ResourceAccessLevel _AccessLevel = Zendenia.AuthorizationManager.Data.ResourceAccessLevel.None;
		private string _Actions = string.Empty;
		private long _AuthorizationScopeId = 0;
		/// <summary>
		/// Null until a key is assigned; the public setter is internal, and the explicit interface
		/// setter writes this field directly.
		/// </summary>
		private System.Nullable<long> _AuthorizationScopeResourceActionId = null;
		private bool _IsEnabled = false;
		private string _Resources = string.Empty;
		private string _SubActions = string.Empty;
		private bool _ValidForResourceActionItems = false;

		#endregion // #region Members

		#region Properties

		/// <summary>
		///	Gets a value indicating whether the claims can be managed in the user interface.
		/// </summary>
		public bool CanEditClaims
		{
			get 
			{
				// Worked case: IncludeEnumerated or ExcludeEnumerated falls into the shared case
				// and returns true; None, or any other level, drops out of the switch and returns
				// false.
				switch (this.AccessLevel)
				{
					case Zendenia.AuthorizationManager.Data.ResourceAccessLevel.IncludeEnumerated:
					case Zendenia.AuthorizationManager.Data.ResourceAccessLevel.ExcludeEnumerated:
						return true;
				}
				return false;
			}
		}
		/// <summary>
		/// CanEditClaims has no field of its own and is derived from AccessLevel, so a change
		/// notification for it must be raised by hand whenever AccessLevel changes, or bound views
		/// keep showing the old answer.
		/// </summary>
		private void OnAfterAccessLevelPropertyChanged()
		{
			this.OnPropertyChanged("CanEditClaims", true, false);

		}
		/// <summary>
		/// 	Gets or sets the value of the AccessLevel property.
		/// </summary>
		public Zendenia.AuthorizationManager.Data.ResourceAccessLevel AccessLevel
		{
			get
			{
				var eventArgs = new Zendenia.Business.PropertyEventData<Zendenia.AuthorizationManager.Data.ResourceAccessLevel>(this._AccessLevel);
				return eventArgs.Value;
			}
			set
			{
				// Event data carries the new and the old value, and the field is loaded only when
				// the change is not cancelled.
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<Zendenia.AuthorizationManager.Data.ResourceAccessLevel>(value, this._AccessLevel);
				if (!eventArgs.Cancel)
				{
					// The three true flags are cascade, raisePropertyChanged and updateState, in
					// the order of the LoadInstanceField parameters; the field name string is what
					// the manager resolves, so it must match the property name.
					this.LoadInstanceField("AccessLevel", eventArgs.Value, true, true, true);
					// Runs only after the load, so the CanEditClaims notification sees the new
					// level; it is skipped entirely when the change is cancelled.
					this.OnAfterAccessLevelPropertyChanged();
				}
			}
		}

		/// <summary>
		/// 	Gets or sets the value of the Actions property.
		/// </summary>
		public string Actions
		{
			get
			{
				var eventArgs = new Zendenia.Business.PropertyEventData<string>(this._Actions);
				return eventArgs.Value;
			}
			set
			{
				// Normalizes the incoming text before the change data is built, so the comparison
				// with the old value uses the normalized string; Resources and SubActions take the
				// same step.
				value = Zendenia.Business.ValidationManager.GetValidString(value, false);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<string>(value, this._Actions);
				if (!eventArgs.Cancel)
				{
					this.LoadInstanceField("Actions", eventArgs.Value, true, true, true);
				}
			}
		}

		/// <summary>
		/// 	Gets or sets the value of the AuthorizationScopeId property.
		/// </summary>
		public long AuthorizationScopeId
		{
			get
			{
				var eventArgs = new Zendenia.Business.PropertyEventData<long>(this._AuthorizationScopeId);
				return eventArgs.Value;
			}
			set
			{
				// The id passes through GetValidInt64 before change data is built, as the nullable
				// key setter below also does.
				value = Zendenia.Business.ValidationManager.GetValidInt64(value);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<long>(value, this._AuthorizationScopeId);
				if (!eventArgs.Cancel)
				{
					this.LoadInstanceField("AuthorizationScopeId", eventArgs.Value, true, true, true);
				}
			}
		}

		/// <summary>
		/// 	Gets or sets the value of the AuthorizationScopeResourceActionId property.
		/// </summary>
		public System.Nullable<long> AuthorizationScopeResourceActionId
		{
			get
			{
				var eventArgs = new Zendenia.Business.PropertyEventData<System.Nullable<long>>(this._AuthorizationScopeResourceActionId);
				return eventArgs.Value;
			}
			// Internal, so only code in this assembly can assign the key through the notifying
			// path.
			internal set
			{
				value = Zendenia.Business.ValidationManager.GetValidInt64(value);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<System.Nullable<long>>(value, this._AuthorizationScopeResourceActionId);
				if (!eventArgs.Cancel)
				{
					this.LoadInstanceField("AuthorizationScopeResourceActionId", eventArgs.Value, true, true, true);
				}
			}
		}

		/// <summary>
		/// 	Gets or sets the value of the IsEnabled property.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				var eventArgs = new Zendenia.Business.PropertyEventData<bool>(this._IsEnabled);
				return eventArgs.Value;
			}
			set
			{
				// Booleans skip any normalization and go straight to change data;
				// ValidForResourceActionItems follows the same path.
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<bool>(value, this._IsEnabled);
				if (!eventArgs.Cancel)
				{
					this.LoadInstanceField("IsEnabled", eventArgs.Value, true, true, true);
				}
			}
		}

		/// <summary>
		/// 	Gets or sets the value of the Resources property.
		/// </summary>
		public string Resources
		{
			get
			{
				var eventArgs = new Zendenia.Business.PropertyEventData<string>(this._Resources);
				return eventArgs.Value;
			}
			set
			{
				value = Zendenia.Business.ValidationManager.GetValidString(value, false);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<string>(value, this._Resources);
				if (!eventArgs.Cancel)
				{
					this.LoadInstanceField("Resources", eventArgs.Value, true, true, true);
				}
			}
		}

		/// <summary>
		/// 	Gets or sets the value of the SubActions property.
		/// </summary>
		public string SubActions
		{
			get
			{
				var eventArgs = new Zendenia.Business.PropertyEventData<string>(this._SubActions);
				return eventArgs.Value;
			}
			set
			{
				value = Zendenia.Business.ValidationManager.GetValidString(value, false);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<string>(value, this._SubActions);
				if (!eventArgs.Cancel)
				{
					this.LoadInstanceField("SubActions", eventArgs.Value, true, true, true);
				}
			}
		}

		/// <summary>
		/// 	Gets or sets the value of the ValidForResourceActionItems property.
		/// </summary>
		public bool ValidForResourceActionItems
		{
			get
			{
				var eventArgs = new Zendenia.Business.PropertyEventData<bool>(this._ValidForResourceActionItems);
				return eventArgs.Value;
			}
			set
			{
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<bool>(value, this._ValidForResourceActionItems);
				if (!eventArgs.Cancel)
				{
					this.LoadInstanceField("ValidForResourceActionItems", eventArgs.Value, true, true, true);
				}
			}
		}

		/// <summary>
		/// 	Gets or sets the value of the AuthorizationScope property.
		/// </summary>
		public AuthorizationScope AuthorizationScope
		{
			get
			{
				// Returns the field directly, without the PropertyEventData wrapper the scalar
				// properties use.
				return this._AuthorizationScope;
			}
			set
			{
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<AuthorizationScope>(value, this._AuthorizationScope);
				if (!eventArgs.Cancel)
				{
					// Unlike the scalar setters, updateState is false here, so assigning the
					// parent scope raises notification without the state update the scalar fields
					// request.
					this.LoadInstanceField("AuthorizationScope", eventArgs.Value, true, true, false);
				}
			}
		}
		/// <summary>
		/// Also written by the explicit interface setter, which casts the incoming scope to this
		/// concrete type.
		/// </summary>
		private AuthorizationScope _AuthorizationScope;

		/// <summary>
		/// 	Gets or sets the value of the AuthorizationScopeResourceActionClaims property.
		/// </summary>
		public AuthorizationScopeResourceActionClaimCollection AuthorizationScopeResourceActionClaims
		{
			get
			{
				return this._AuthorizationScopeResourceActionClaims;
			}
			// The internal setter passes raisePropertyChanged and updateState as false, while
			// LoadAuthorizationScopeResourceActionClaims passes raisePropertyChanged as true;
			// choose the path by whether bindings should hear about the new collection.
			internal set
			{
				this.LoadInstanceField("AuthorizationScopeResourceActionClaims", value, true, false, false);
			}
		}
		private AuthorizationScopeResourceActionClaimCollection _AuthorizationScopeResourceActionClaims;
#region IDataRowProvider

		/// <summary>
		/// 	Gets a value that uniuely identifies this item in a collection.
		/// </summary>
		protected override string DataRowStorageKey
		{
			get
			{
				// Computed by the manager on every access; nothing is cached in this class.
				return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.GetKey(this);
			}
		}

		/// <summary>
		/// 	Gets a value indicating whether an update or a query is being performed on this item.
		/// </summary>
		public override bool DataRowIsBusy
		{
			get
			{
				// Busy and dirty state are not tracked here; each read asks the manager about this
				// instance.
				return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.DataRowIsBusy(this);
			}
		}

		/// <summary>
		/// 	Gets a value indicating whether any of the members have changed since the item was created, fetched or last saved.
		/// </summary>
		public override bool DataRowStateIsDirty
		{
			get
			{
				return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.DataRowStateIsDirty(this);
			}
		}
#endregion // IDataRowProvider

#endregion // #region Properties

		#region Constructors

		/// <summary>
		/// Leaves every field at its declared default: None, empty strings, zero, null key and
		/// false flags.
		/// </summary>
		public AuthorizationScopeResourceAction()
			: base()
		{
			//no-op
		}

		/// <summary>
		/// Forwards an optional row state to the base; the nullable parameter allows null.
		/// </summary>
		public AuthorizationScopeResourceAction(System.Nullable<Zendenia.Data.DataRowState> dataRowState)
			: base(dataRowState)
		{
			//no-op
		}
		#endregion // #region Constructors

		#region Methods
		/// <summary>
		/// Sets the claims collection with change notification but without a state update, for
		/// claims supplied by the caller rather than fetched.
		/// </summary>
		public void LoadAuthorizationScopeResourceActionClaims(AuthorizationScopeResourceActionClaimCollection value)
		{
			this.LoadInstanceField("AuthorizationScopeResourceActionClaims", value, true, true, false);
		}
		public async System.Threading.Tasks.Task<AuthorizationScopeResourceActionClaimCollection> LoadAuthorizationScopeResourceActionClaimsAsync()
		{
			// Defaults are no refresh, raise property changed, no criteria and no strategy
			// context.
			await this.LoadAuthorizationScopeResourceActionClaimsAsync(false, true, null, null).ConfigureAwait(false);

			// Returns whatever the property holds once the portal call has finished; because of
			// ConfigureAwait(false) this read may run on a thread-pool thread rather than on the
			// caller's context.
			return this.AuthorizationScopeResourceActionClaims;
		}
		public async System.Threading.Tasks.Task<AuthorizationScopeResourceActionClaimCollection> LoadAuthorizationScopeResourceActionClaimsAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceActionClaimField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeResourceActionClaimRelation> criteria, string strategyContext)
		{
			// The portal manager receives this instance and all options; the result is read back
			// from the property, not taken from the portal call.
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.LoadAuthorizationScopeResourceActionClaimsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);

			return this.AuthorizationScopeResourceActionClaims;
		}
		public async System.Threading.Tasks.Task<AuthorizationScope> LoadAuthorizationScopeAsync()
		{
			// Same defaults as the claims overload: no refresh, raise property changed, null
			// criteria and null strategy context.
			await this.LoadAuthorizationScopeAsync(false, true, null, null).ConfigureAwait(false);

			return this.AuthorizationScope;
		}
		public async System.Threading.Tasks.Task<AuthorizationScope> LoadAuthorizationScopeAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// The scope is a single related item, so its criteria is a FetchCriteria rather than
			// the FetchListCriteria used for claims.
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.LoadAuthorizationScopeAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);

			return this.AuthorizationScope;
		}
		public AuthorizationScope LoadAuthorizationScope(AuthorizationScope item)
		{
			// Like the property setter, it passes updateState as false; the given item is returned
			// so calls can be chained.
			this.LoadInstanceField("AuthorizationScope", item, true, true, false);
			return item;
		}
		public void LoadInstanceField(Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceActionField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// Field-id overload; the property setters use the string overload below.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}
		///	<summary>
		/// 	Updates the state of the current item to reflect the current field values.
		///	</summary>
		public void AcceptChanges()
		{
			// No field is changed here directly; the manager receives this instance and applies
			// the state change.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.AcceptChanges(this);
		}
		/// <summary>
		/// 	Creates a copy of the current item without the primary key values.
		/// </summary>
		public new AuthorizationScopeResourceAction Copy()
		{
			// Passes null settings; the new modifier hides the base Copy so callers get the typed
			// item back.
			return this.Copy(null);
		}
		/// <summary>
		/// 	Creates a copy of the current item without the primary key values.
		/// </summary>
		/// <param name="settings">An optional parameter containing advanced settings.</param>
		public new AuthorizationScopeResourceAction Copy(Zendenia.Data.CopySettings settings)
		{
			var result = SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Copy(this, settings);
			return result;
		}
        ///	<summary>
        /// 	Updates this item with values from another item.
        ///	</summary>
        public void Import(Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction item)
        {
            // Passes null settings, as the parameterless Copy does.
            this.Import(item, null);
        }
        ///	<summary>
        /// 	Updates this item with values from another item.
        ///	</summary>
        public void Import(Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction item, Zendenia.Data.CopySettings settings)
        {
            SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Import(this, item, settings);
        }
		public async System.Threading.Tasks.Task<AuthorizationScopeResourceAction> SaveItemAsync()
		{
			// Returns the result produced by the portal rather than this instance.
			var result = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.SaveItemAsync(this).ConfigureAwait(false);

			return result;
		}
		public async System.Threading.Tasks.Task<AuthorizationScopeResourceAction> SaveItemAsync(Zendenia.Data.SaveMode mode)
		{
			// The overloads differ only in passing a SaveMode or SaveSettings through to the
			// portal.
			var result = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.SaveItemAsync(this, mode).ConfigureAwait(false);

			return result;
		}
		public async System.Threading.Tasks.Task<AuthorizationScopeResourceAction> SaveItemAsync(Zendenia.Data.SaveSettings settings)
		{
			var result = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.SaveItemAsync(this, settings).ConfigureAwait(false);

			return result;
		}

		/// <summary>
		/// 	Checks the values of this object for validity.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Returns the broken rules the manager reports; nothing is thrown or stored here.
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Validate(this);

		}

		/// <summary>
		/// 	Checks the values of this object for validity.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Validate(this, settings);

		}

		/// <summary>
		/// 	Initializes the properties of the item.
		/// </summary>
		public void Initialize()
		{
			// Calls the manager's one-argument overload instead of passing null settings, unlike
			// Copy and Import.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Initialize(this);
		}

		/// <summary>
		/// 	Initializes the properties of the item using the specified parameters.
		/// </summary>
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Initialize(this, settings);
		}
		#endregion // #region Methods

		#region Explicit Interfaces
		/// <summary>
		/// The explicit interface members read and write the backing fields directly, with no
		/// normalization, change data or notification, so values set through the interface raise no
		/// CanEditClaims or other change events.
		/// </summary>
		Zendenia.AuthorizationManager.Data.ResourceAccessLevel Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.AccessLevel
		{
			get {return this._AccessLevel;}
			set {this._AccessLevel = value;}
		}
		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.Actions
		{
			get {return this._Actions;}
			set {this._Actions = value;}
		}
		long Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.AuthorizationScopeId
		{
			get {return this._AuthorizationScopeId;}
			set {this._AuthorizationScopeId = value;}
		}
		System.Nullable<long> Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.AuthorizationScopeResourceActionId
		{
			get {return this._AuthorizationScopeResourceActionId;}
			set {this._AuthorizationScopeResourceActionId = value;}
		}
		bool Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.IsEnabled
		{
			get {return this._IsEnabled;}
			set {this._IsEnabled = value;}
		}
		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.Resources
		{
			get {return this._Resources;}
			set {this._Resources = value;}
		}
		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.SubActions
		{
			get {return this._SubActions;}
			set {this._SubActions = value;}
		}
		bool Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.ValidForResourceActionItems
		{
			get {return this._ValidForResourceActionItems;}
			set {this._ValidForResourceActionItems = value;}
		}
		Zendenia.AuthorizationManager.Data.IAuthorizationScope Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.AuthorizationScope
		{
			get {return this._AuthorizationScope;}
			set
			{
				// Runs before the assignment so UpdateChildProperty receives the old scope
				// together with the new value.
				this.UpdateChildProperty(this._AuthorizationScope, value);
				// The as cast stores null when the value is an IAuthorizationScope of another
				// type.
				this._AuthorizationScope = value as AuthorizationScope;
			}
		}
		System.Collections.Generic.IEnumerable<Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceActionClaim> Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.AuthorizationScopeResourceActionClaims
		{
			// Exposes the concrete collection as an enumerable of the interface type; it is null
			// until a collection is set.
			get {return this._AuthorizationScopeResourceActionClaims;}
		}
		void Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceAction.SetAuthorizationScopeResourceActionClaims(Zendenia.Data.IDataRowProvider<Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceActionClaim> items)
		{
			this.UpdateChildProperty(this._AuthorizationScopeResourceActionClaims, items);
			// Same order as the scope setter: the old collection is passed first, and an items
			// provider that is not an AuthorizationScopeResourceActionClaimCollection is stored as
			// null.
			this._AuthorizationScopeResourceActionClaims = items as AuthorizationScopeResourceActionClaimCollection;
		}
		#endregion // #region Explicit Interfaces
	}
}
