using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using Zendenia.Data;
using Zendenia.Business;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Handles the authorization scope resource item entity.
	/// </summary>
	public sealed class AuthorizationScopeResourceItem : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBase, Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem, Zendenia.Data.IDataRowContextProvider
	{
		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="AuthorizationScopeResourceItem"/> class.
		/// </summary>
		public AuthorizationScopeResourceItem()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="AuthorizationScopeResourceItem"/> class.
		/// </summary>
		/// <param name="dataRowState">An optional <see cref="DataRowState"/> that specifies the state of this instance.</param>
		public AuthorizationScopeResourceItem(DataRowState? dataRowState) : base(dataRowState)
		{ }

		#endregion

		#region Properties

		/// <summary>
		/// Gets the actual field value.
		/// </summary>
		Zendenia.AuthorizationManager.Data.ResourceAccessLevel Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.AccessLevel { get { return this._AccessLevel; } set { this._AccessLevel = value; } } private Zendenia.AuthorizationManager.Data.ResourceAccessLevel _AccessLevel = Zendenia.AuthorizationManager.Data.ResourceAccessLevel.Disabled;

		/// <summary>
		/// Gets the actual field value.
		/// </summary>
		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.Actions { get { return this._Actions; } set { this._Actions = value; } } private string _Actions = string.Empty;

		/// <summary>
		/// Gets the actual field value.
		/// </summary>
		long Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.AuthorizationScopeId { get { return this._AuthorizationScopeId; } set { this._AuthorizationScopeId = value; } } private Int64 _AuthorizationScopeId = 0;

		/// <summary>
		/// Gets the actual field value.
		/// </summary>
		System.Nullable<long> Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.AuthorizationScopeResourceItemId { get { return this._AuthorizationScopeResourceItemId; } set { this._AuthorizationScopeResourceItemId = value; } } private Int64? _AuthorizationScopeResourceItemId = null;

		/// <summary>
		/// Gets the actual field value.
		/// </summary>
		bool Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.IsEnabled { get { return this._IsEnabled; } set { this._IsEnabled = value; } } private bool _IsEnabled = false;

		/// <summary>
		/// Gets the actual field value.
		/// </summary>
		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.Resource { get { return this._Resource; } set { this._Resource = value; } } private string _Resource = string.Empty;

		/// <summary>
		/// Gets the actual field value.
		/// </summary>
		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.ResourceItemId { get { return this._ResourceItemId; } set { this._ResourceItemId = value; } } private string _ResourceItemId = string.Empty;

		/// <summary>
		/// Gets the actual field value.
		/// </summary>
		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.SubActions { get { return this._SubActions; } set { this._SubActions = value; } } private string _SubActions = string.Empty;

		/// <summary>
		/// Gets a value indicating whether the claims can be edited.
		/// </summary>
		public bool CanEditClaims
		{
			get
			{
				// Only VisibleEditable and Editable allow claim editing; every other access level,
				// including the default Disabled, falls through to false.
				switch (AccessLevel)
				{
					case ResourceAccessLevel.VisibleEditable:
					case ResourceAccessLevel.Editable:
						return true;
				}
				return false;
			}
		}

		private void OnAfterAccessLevelPropertyChanged()
		{
			// CanEditClaims has no backing field and is computed from AccessLevel, so its change
			// notification must be raised by hand after each AccessLevel change or bound views
			// keep showing the old value.
			base.OnPropertyChanged("CanEditClaims", true, false);
		}

		/// <summary>
		/// Gets the parent item.
		/// </summary>
		Zendenia.AuthorizationManager.Data.IAuthorizationScope Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.AuthorizationScope { get { return this._AuthorizationScope; } set
		{
			// The old and new parent are handed to UpdateChildProperty before the field is
			// replaced, so the previous reference is still available to it.
			this.UpdateChildProperty(this._AuthorizationScope, value);
			// The cast with as means a parent that is not an AuthorizationScope is stored as null,
			// and the typed AuthorizationScope property then returns null.
			this._AuthorizationScope = value as AuthorizationScope;
		} } private AuthorizationScope _AuthorizationScope;

		/// <summary>
		/// Gets the child items.
		/// </summary>
		System.Collections.Generic.IEnumerable<Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItemClaim> Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.AuthorizationScopeResourceItemClaims { get { return this._AuthorizationScopeResourceItemClaims; } }
		/// <summary>
		/// The interface view exposes this same field as an enumerable, so both views always return
		/// the same instance.
		/// </summary>
		private AuthorizationScopeResourceItemClaimCollection _AuthorizationScopeResourceItemClaims;

		void Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem.SetAuthorizationScopeResourceItemClaims(IDataRowProvider<Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItemClaim> items)
		{
			// As with the parent, the previous collection is passed along before the field is
			// overwritten.
			this.UpdateChildProperty(this._AuthorizationScopeResourceItemClaims, items);
			// A provider that is not an AuthorizationScopeResourceItemClaimCollection leaves the
			// claims field null.
			this._AuthorizationScopeResourceItemClaims = items as AuthorizationScopeResourceItemClaimCollection;
		}

		#region Properties with Backing Fields

		/// <summary>
		/// Gets or sets a value that identifies the access level.
		/// </summary>
		public Zendenia.AuthorizationManager.Data.ResourceAccessLevel AccessLevel
		{
			get
			{
				var data = new PropertyEventData<Zendenia.AuthorizationManager.Data.ResourceAccessLevel>(this._AccessLevel);
				return data.Value;
			}
			set
			{
				// The change data is built from the incoming and current values, and a cancelled
				// change leaves the field untouched and raises no notifications.
				var data = new PropertyChangeEventData<Zendenia.AuthorizationManager.Data.ResourceAccessLevel>(value, this._AccessLevel);
				if (data.Cancel)
					return;
				// The stored value is data.Value rather than value, so whatever the change data
				// holds is what gets written.
				this.LoadInstanceField("AccessLevel", data.Value, true, true, true);
				// This runs after LoadInstanceField so the CanEditClaims notification goes out
				// once the new access level is in place; it is skipped when the change is
				// cancelled because the setter returns first.
				this.OnAfterAccessLevelPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the actions.
		/// </summary>
		public string Actions
		{
			get
			{
				var data = new PropertyEventData<string>(this._Actions);
				return data.Value;
			}
			set
			{
				// Input is normalized before the change check, so the current value is compared
				// with the normalized form and not the raw argument.
				value = ValidationManager.GetValidString(value, false);
				var data = new PropertyChangeEventData<string>(value, this._Actions);
				if (data.Cancel)
					return;
				this.LoadInstanceField("Actions", data.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets a value that identifies the related authorization scope.
		/// </summary>
		public long AuthorizationScopeId
		{
			get
			{
				var data = new PropertyEventData<long>(this._AuthorizationScopeId);
				return data.Value;
			}
			set
			{
				// The scope id is normalized before comparison so the stored value and the
				// compared value agree.
				value = ValidationManager.GetValidInt64(value);
				var data = new PropertyChangeEventData<long>(value, this._AuthorizationScopeId);
				if (data.Cancel)
					return;
				this.LoadInstanceField("AuthorizationScopeId", data.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets a value that identifies the authorization scope resource item.
		/// </summary>
		public System.Nullable<long> AuthorizationScopeResourceItemId
		{
			get
			{
				var data = new PropertyEventData<System.Nullable<long>>(this._AuthorizationScopeResourceItemId);
				return data.Value;
			}
			// The setter is internal so callers outside the assembly cannot assign the entry's own
			// identifier.
			internal set
			{
				// The nullable value is normalized as well, and it stays null until the entry has
				// been assigned an identifier.
				value = ValidationManager.GetValidInt64(value);
				var data = new PropertyChangeEventData<System.Nullable<long>>(value, this._AuthorizationScopeResourceItemId);
				if (data.Cancel)
					return;
				this.LoadInstanceField("AuthorizationScopeResourceItemId", data.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the resource is enabled.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				var data = new PropertyEventData<bool>(this._IsEnabled);
				return data.Value;
			}
			set
			{
				var data = new PropertyChangeEventData<bool>(value, this._IsEnabled);
				if (data.Cancel)
					return;
				this.LoadInstanceField("IsEnabled", data.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the resource name.
		/// </summary>
		public string Resource
		{
			get
			{
				var data = new PropertyEventData<string>(this._Resource);
				return data.Value;
			}
			set
			{
				// The resource name goes through the same normalization with a limit of 200.
				value = ValidationManager.GetValidString(value, false, 200);
				var data = new PropertyChangeEventData<string>(value, this._Resource);
				if (data.Cancel)
					return;
				this.LoadInstanceField("Resource", data.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the resource item identifier.
		/// </summary>
		public string ResourceItemId
		{
			get
			{
				var data = new PropertyEventData<string>(this._ResourceItemId);
				return data.Value;
			}
			set
			{
				// The item identifier uses the same limit of 200 as the resource name.
				value = ValidationManager.GetValidString(value, false, 200);
				var data = new PropertyChangeEventData<string>(value, this._ResourceItemId);
				if (data.Cancel)
					return;
				this.LoadInstanceField("ResourceItemId", data.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the sub-actions.
		/// </summary>
		public string SubActions
		{
			get
			{
				var data = new PropertyEventData<string>(this._SubActions);
				return data.Value;
			}
			set
			{
				// Like Actions, the sub-actions are normalized with no length limit given here.
				value = ValidationManager.GetValidString(value, false);
				var data = new PropertyChangeEventData<string>(value, this._SubActions);
				if (data.Cancel)
					return;
				this.LoadInstanceField("SubActions", data.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets the related authorization scope item.
		/// </summary>
		public AuthorizationScope AuthorizationScope
		{
			get
			{
				return this._AuthorizationScope;
			}
			set
			{
				var data = new PropertyChangeEventData<AuthorizationScope>(value, this._AuthorizationScope);
				if (data.Cancel)
					return;
				// The last argument is false here, unlike the scalar setters, so assigning the
				// parent is loaded without updating the item state.
				this.LoadInstanceField("AuthorizationScope", data.Value, true, true, false);
			}
		}

		/// <summary>
		/// Gets a collection of authorization scope resource item claims.
		/// </summary>
		public Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeResourceItemClaimCollection AuthorizationScopeResourceItemClaims
		{
			get
			{
				return this._AuthorizationScopeResourceItemClaims;
			}
			internal set
			{
				// The claims are loaded without raising a property change notification and without
				// updating the item state.
				this.LoadInstanceField("AuthorizationScopeResourceItemClaims", value, true, false, false);
			}
		} 

		#endregion

		#endregion

		#region Functions

		/// <summary>
		/// Gets a value indicating whether the data row is busy.
		/// </summary>
		public override bool DataRowIsBusy { get { return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.DataRowIsBusy(this); } }

		/// <summary>
		/// Gets a value indicating whether the data row is dirty.
		/// </summary>
		public override bool DataRowStateIsDirty { get { return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.DataRowStateIsDirty(this); } }

		/// <summary>
		/// Gets the application specific key of this data row.
		/// </summary>
		protected override string DataRowStorageKey
		{
			get
			{
				// The storage key comes from the manager so the same logic identifies this entry
				// everywhere it is used.
				return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.GetKey(this);
			}
		}

		/// <summary>
		/// Sets the child items.
		/// </summary>
		/// <param name="value">The value.</param>
		public void LoadAuthorizationScopeResourceItemClaims(AuthorizationScopeResourceItemClaimCollection value)
		{
			// Unlike the internal setter, this public loader does raise property change
			// notifications, but it also leaves the item state unchanged.
			this.LoadInstanceField("AuthorizationScopeResourceItemClaims", value, true, true, false);
		}

		#region Async

		/// <summary>
		/// Loads the child items using the default settings.
		/// </summary>
		public async Task<AuthorizationScopeResourceItemClaimCollection> LoadAuthorizationScopeResourceItemClaimsAsync()
		{
			// The defaults reuse a cached result instead of starting a new request, raise property
			// changes, and pass no criteria or strategy context.
			return await LoadAuthorizationScopeResourceItemClaimsAsync(false, true, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Loads the child items.
		/// </summary>
		/// <param name="refresh">Specifies whether to initiate a new request.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify any property change.</param>
		/// <param name="criteria">An optional <see cref="FetchListCriteria{AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation}" /> that specifies the criteria of the operation.</param>
		/// <param name="strategyContext">An optional strategy context. The context depends on the current strategy.</param>
		public async Task<AuthorizationScopeResourceItemClaimCollection> LoadAuthorizationScopeResourceItemClaimsAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceItemClaimField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeResourceItemClaimRelation> criteria, string strategyContext)
		{
			// ConfigureAwait(false) means the code after the await may run off the UI thread, so
			// the property change notifications raised during the load may not arrive on that
			// thread.
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.LoadAuthorizationScopeResourceItemClaimsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
			// The manager fills the claims property on this instance, so the value returned is
			// read back after the await completes.
			return this.AuthorizationScopeResourceItemClaims;
		}

		#endregion

		/// <summary>
		/// Loads the parent item using the default settings.
		/// </summary>
		public async Task<AuthorizationScope> LoadAuthorizationScopeAsync()
		{
			// Same defaults as the claims loader: no refresh, notifications raised, and no
			// criteria or context.
			return await LoadAuthorizationScopeAsync(false, true, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Loads the authorization scope.
		/// </summary>
		/// <param name="refresh">Specifies whether to initiate a new request.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify any property change.</param>
		/// <param name="criteria">An optional <see cref="FetchCriteria{AuthorizationScopeField, AuthorizationScopeRelation}" /> that specifies the criteria of the operation.</param>
		/// <param name="strategyContext">An optional strategy context. The context depends on the current strategy.</param>
		public async Task<AuthorizationScope> LoadAuthorizationScopeAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeRelation> criteria, string strategyContext)
		{
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.LoadAuthorizationScopeAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
			// The parent is set on this instance by the manager and read back here after the load
			// finishes.
			return this.AuthorizationScope;
		}
		/// <summary>
		/// Sets the parent item.
		/// </summary>
		/// <param name="item">The parent item.</param>
		public Zendenia.AuthorizationManager.UI.Entities.AuthorizationScope LoadAuthorizationScope(Zendenia.AuthorizationManager.UI.Entities.AuthorizationScope item)
		{
			// This stores the parent the same way the AuthorizationScope setter does but skips the
			// cancellable change data, and it returns the argument so calls can be chained.
			this.LoadInstanceField("AuthorizationScope", item, true, true, false);
			return item;
		}

		/// <summary>
		/// Loads a field value without activating the validation and backing store nodes.
		/// </summary>
		/// <param name="fieldId">One of the AuthorizationScopeResourceItemField values.</param>
		/// <param name="value">The value.</param>
		/// <param name="cascade">Specifies whether to cascade changes to parent/child items.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify any property change.</param>
		/// <param name="updateState">Specifies whether to update the item state.</param>
		public void LoadInstanceField(Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceItemField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// All field writes go through the shared manager, which applies the cascade,
			// notification and state flags passed to it.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}

		/// <summary>
		/// Loads a field value without activating the validation and backing store nodes.
		/// </summary>
		/// <param name="fieldName">The name of the field.</param>
		/// <param name="value">The value.</param>
		/// <param name="cascade">Specifies whether to cascade changes to parent/child items.</param>
		/// <param name="raisePropertyChanged">Specifies whether to notify any property change.</param>
		/// <param name="updateState">Specifies whether to update the item state.</param>
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// This string-keyed overload is the one every property setter in this class uses.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}

		/// <summary>
		/// Resets the data row state of this instance.
		/// </summary>
		public void AcceptChanges()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.AcceptChanges(this);
		}

		/// <summary>
		/// Returns a new item with the same values, using the default settings.
		/// </summary>
		public AuthorizationScopeResourceItem Copy()
		{
			// Passing null settings leaves the copy details to the manager's defaults.
			return Copy(null);
		}

		/// <summary>
		/// Returns a new item with the same values.
		/// </summary>
		/// <param name="settings">An optional <see cref="CopySettings"/> that specifies the details of the operation.</param>
		public AuthorizationScopeResourceItem Copy(CopySettings settings)
		{
			// The manager creates and returns the new instance, and this item is not modified.
			var result = SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Copy(this, settings);
			return result;
		}

		/// <summary>
		/// Copies the values of an instance to this item.
		/// </summary>
		/// <param name="item">An <see cref="IAuthorizationScopeResourceItem"/> that specifies the item to copy values from.</param>
		public void Import(Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem item)
		{
			// Passing null settings uses the default import behaviour.
			Import(item, null);
		}

		/// <summary>
		/// Copies the values of an instance to this item.
		/// </summary>
		/// <param name="item">An <see cref="IAuthorizationScopeResourceItem"/> that specifies the item to copy values from.</param>
		/// <param name="settings">An optional <see cref="CopySettings"/> that specifies the details of the operation.</param>
		public void Import(Zendenia.AuthorizationManager.Data.IAuthorizationScopeResourceItem item, CopySettings settings)
		{
			// Values flow from item into this instance, which is the opposite direction to Copy.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Import(this, item, settings);
		}

		#region Async

		/// <summary>
		/// Checks whether the item is dirty, and saves the item if so.
		/// </summary>
		public async Task<AuthorizationScopeResourceItem> SaveItemAsync()
		{
			// Saving is skipped by the manager when the item is not dirty, and the caller gets
			// back the item the manager returns.
			var result = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.SaveItemAsync(this).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Checks whether the item is dirty, and saves the item if so.
		/// </summary>
		/// <param name="mode">Specifies whether to save an active or deleted item.</param>
		public async Task<AuthorizationScopeResourceItem> SaveItemAsync(SaveMode mode)
		{
			var result = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.SaveItemAsync(this, mode).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Checks whether the item is dirty, and saves the item if so.
		/// </summary>
		/// <param name="settings">An optional <see cref="SaveSettings"/> that specifies the details of the operation.</param>
		public async Task<AuthorizationScopeResourceItem> SaveItemAsync(SaveSettings settings)
		{
			var result = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.SaveItemAsync(this, settings).ConfigureAwait(false);
			return result;
		}

		#endregion

		/// <summary>
		/// Checks the validation rules.
		/// </summary>
		public BrokenRuleCollection Validate()
		{
			// Rules are checked by the shared manager, and any broken rules are returned as a
			// collection rather than thrown.
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Validate(this);
		}

		/// <summary>
		/// Checks the validation rules.
		/// </summary>
		/// <param name="settings">An optional <see cref="ValidationSettings"/> that specifies the details of the operation.</param>
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Validate(this, settings);
		}

		/// <summary>
		/// Initializes member variables to their default values.
		/// </summary>
		public void Initialize()
		{
			// Fields are reset to their defaults through the manager, not through the field
			// initializers in this class.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Initialize(this);
		}

		/// <summary>
		/// Initializes member variables to their default values.
		/// </summary>
		/// <param name="settings">An optional <see cref="InitializeSettings"/> that specifies the details of the operation.</param>
		public void Initialize(InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Initialize(this, settings);
		}

		#endregion
	}
}
