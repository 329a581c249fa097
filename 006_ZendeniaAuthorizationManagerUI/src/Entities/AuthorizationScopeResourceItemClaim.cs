/*
 * Represents one claim row, made of an id, a parent item id, a claim type, a comparison operator,
 * an enabled flag and a value, plus a reference to the parent AuthorizationScopeResourceItem. The
 * values sit in private backing fields. Properties reached through the interface read and write
 * those fields directly. The public setters instead validate the value, wrap it in a change-event
 * object and, unless it is cancelled, pass it to LoadInstanceField. LoadInstanceField, saving,
 * parent loading, copying, import, validation and initialization all hand this instance to
 * managers found through SystemContext.Current, either EntityFacade or DataPortal.
 */
using System;





using System.Threading.Tasks;



using Zendenia.AuthorizationManager;

using Zendenia.AuthorizationManager.Data;

using Zendenia.AuthorizationManager.Data.Fields;

using Zendenia.AuthorizationManager.Data.Relations;

using Zendenia.AuthorizationManager.UI.Entities.Core;

using Zendenia.Business;

using Zendenia.Data;



namespace Zendenia.AuthorizationManager.UI.Entities

{
	/// <summary>
	/// Sealed entity that works both as a BusinessBase with data-row state and as an
	/// IAuthorizationScopeResourceItemClaim, so code can hold it through either view.
	/// </summary>
	public sealed class AuthorizationScopeResourceItemClaim : BusinessBase, IAuthorizationScopeResourceItemClaim, IDataRowContextProvider

	{

        #region Class Members

		/// <summary>
		/// Stays null until something assigns it, unlike the non-nullable parent id below, which
		/// starts at zero.
		/// </summary>
		private long? _AuthorizationScopeResourceItemClaimId = default(long?);

		private long _AuthorizationScopeResourceItemId = 0L;

		private string _ClaimType = string.Empty;

		/// <summary>
		/// Starts at the enum's zero value, whichever member that is.
		/// </summary>
		private ComparisonOperator _ComparisonOperator = 0;

		private bool _IsEnabled = false;

		private string _Value = string.Empty;

		/// <summary>
		/// Held as the concrete type, so the interface setter has to cast whatever it receives.
		/// </summary>
		private AuthorizationScopeResourceItem _AuthorizationScopeResourceItem;



        #endregion



        #region Constructors

		public AuthorizationScopeResourceItemClaim() : base()

		{

		}



		public AuthorizationScopeResourceItemClaim(DataRowState? dataRowState) : base(dataRowState)

		{

		}

		#endregion



        #region Properties

        /// <summary>
        /// These explicit interface properties skip ValidationManager, PropertyChangeEventData and
        /// LoadInstanceField and write the backing fields directly. Changes made through an
        /// IAuthorizationScopeResourceItemClaim reference therefore raise no change handling from
        /// this class.
        /// </summary>
        long? IAuthorizationScopeResourceItemClaim.AuthorizationScopeResourceItemClaimId

        {

			get

			{

				return _AuthorizationScopeResourceItemClaimId;

			}



			set

			{

				_AuthorizationScopeResourceItemClaimId = value;

			}

		}



		long IAuthorizationScopeResourceItemClaim.AuthorizationScopeResourceItemId

        {

			get

			{

				return _AuthorizationScopeResourceItemId;

			}



			set

			{

				_AuthorizationScopeResourceItemId = value;

			}

		}



		string IAuthorizationScopeResourceItemClaim.ClaimType

        {

			get

			{

				return _ClaimType;

			}



			set

			{

				_ClaimType = value;

			}

		}



		ComparisonOperator IAuthorizationScopeResourceItemClaim.ComparisonOperator

        {

			get

			{

				return _ComparisonOperator;

			}



			set

			{

				_ComparisonOperator = value;

			}

		}



		bool IAuthorizationScopeResourceItemClaim.IsEnabled

        {

			get

			{

				return _IsEnabled;

			}



			set

			{

				_IsEnabled = value;

			}

		}



		string IAuthorizationScopeResourceItemClaim.Value

        {

			get

			{

				return _Value;

			}



			set

			{

				_Value = value;

			}

		}



		IAuthorizationScopeResourceItem IAuthorizationScopeResourceItemClaim.AuthorizationScopeResourceItem

        {

			get

			{

				return _AuthorizationScopeResourceItem;

			}



			set

			{

				// UpdateChildProperty gets the old and new parent before the field is overwritten,
				// so it can still see the previous reference.
				UpdateChildProperty(_AuthorizationScopeResourceItem, value);

				// The as-cast stores null when the value implements the interface but is not an
				// AuthorizationScopeResourceItem.
				_AuthorizationScopeResourceItem = value as AuthorizationScopeResourceItem;

			}

		}



		public long? AuthorizationScopeResourceItemClaimId

        {

			get

			{

				// Each public getter wraps the backing field in a PropertyEventData and returns
				// its Value rather than the field itself.
				var p = new global::Zendenia.Business.PropertyEventData<long?>(_AuthorizationScopeResourceItemClaimId);

				return p.Value;

			}



			// Only code in this assembly can set the id through this property, but the interface
			// property above still lets any caller holding the interface assign it.
			internal set

			{

				// The incoming value is replaced by ValidationManager's result before the change
				// event is built, so the event and the stored value both see the validated form.
				value = ValidationManager.GetValidInt64(value, null, null);

				var p = new global::Zendenia.Business.PropertyChangeEventData<long?>(value, _AuthorizationScopeResourceItemClaimId);

				// When the change event is cancelled, the new value is dropped without an
				// exception and the old one stays.
				if (!p.Cancel)

				{

					// The three true flags map, by the parameter names of LoadInstanceField below,
					// to cascade, raisePropertyChanged and updateState.
					LoadInstanceField(nameof(AuthorizationScopeResourceItemClaimId), p.Value, true, true, true);

				}

			}

		}



		public long AuthorizationScopeResourceItemId

        {

			get

			{

				var p = new global::Zendenia.Business.PropertyEventData<long>(_AuthorizationScopeResourceItemId);

				return p.Value;

			}



			set

			{

				value = ValidationManager.GetValidInt64(value, null, null);

				var p = new global::Zendenia.Business.PropertyChangeEventData<long>(value, _AuthorizationScopeResourceItemId);

				if (!p.Cancel)

				{

					LoadInstanceField(nameof(AuthorizationScopeResourceItemId), p.Value, true, true, true);

				}

			}

		}



		public string ClaimType

        {

			get

			{

				var p = new global::Zendenia.Business.PropertyEventData<string>(_ClaimType);

				return p.Value;

			}



			set

			{

				// Both string properties pass through GetValidString with the same arguments
				// before the change event.
				value = ValidationManager.GetValidString(value, false, null);

				var p = new global::Zendenia.Business.PropertyChangeEventData<string>(value, _ClaimType);

				if (!p.Cancel)

				{

					LoadInstanceField(nameof(ClaimType), p.Value, true, true, true);

				}

			}

		}



		public ComparisonOperator ComparisonOperator

        {

			get

			{

				var p = new global::Zendenia.Business.PropertyEventData<ComparisonOperator>(_ComparisonOperator);

				return p.Value;

			}



			set

			{

				// ComparisonOperator and IsEnabled take no ValidationManager step; the raw value
				// goes straight into the change event.
				var p = new global::Zendenia.Business.PropertyChangeEventData<ComparisonOperator>(value, _ComparisonOperator);

				if (!p.Cancel)

				{

					LoadInstanceField(nameof(ComparisonOperator), p.Value, true, true, true);

				}

			}

		}



		public bool IsEnabled

        {

			get

			{

				var p = new global::Zendenia.Business.PropertyEventData<bool>(_IsEnabled);

				return p.Value;

			}



			set

			{

				var p = new global::Zendenia.Business.PropertyChangeEventData<bool>(value, _IsEnabled);

				if (!p.Cancel)

				{

					LoadInstanceField(nameof(IsEnabled), p.Value, true, true, true);

				}

			}

		}



		public string Value

        {

			get

			{

				var p = new global::Zendenia.Business.PropertyEventData<string>(_Value);

				return p.Value;

			}



			set

			{

				value = ValidationManager.GetValidString(value, false, null);

				var p = new global::Zendenia.Business.PropertyChangeEventData<string>(value, _Value);

				if (!p.Cancel)

				{

					LoadInstanceField(nameof(Value), p.Value, true, true, true);

				}

			}

		}



		public AuthorizationScopeResourceItem AuthorizationScopeResourceItem

        {

			get { return _AuthorizationScopeResourceItem; }



			set

			{

				var p = new global::Zendenia.Business.PropertyChangeEventData<AuthorizationScopeResourceItem>(value, _AuthorizationScopeResourceItem);

				if (!p.Cancel)

				{

					// Unlike the scalar setters, updateState is false here, matching
					// LoadAuthorizationScopeResourceItem below.
					LoadInstanceField(nameof(AuthorizationScopeResourceItem), p.Value, true, true, false);

				}

			}

		}



        #endregion



        #region DataRow Members

		protected override string DataRowStorageKey

		{

			// The key is asked of the manager on each read and is not cached on the instance.
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.GetKey(this); }

		}



		public override bool DataRowIsBusy

		{

			get { return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.DataRowIsBusy(this); }

        }



		public override bool DataRowStateIsDirty

		{

			get { return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.DataRowStateIsDirty(this); }

		}

        #endregion



        #region Instance Members

		/// <summary>
		/// Convenience overload that uses refresh false, raisePropertyChanged true, and no criteria
		/// or strategy context.
		/// </summary>
		public async Task<AuthorizationScopeResourceItem> LoadAuthorizationScopeResourceItemAsync()

		{

			var item = await LoadAuthorizationScopeResourceItemAsync(false, true, null, null).ConfigureAwait(false);

			return item;

		}



		public async Task<AuthorizationScopeResourceItem> LoadAuthorizationScopeResourceItemAsync(bool refresh, bool raisePropertyChanged, FetchCriteria<AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> criteria, string strategyContext)

		{

			// The DataPortal manager receives this instance and is awaited without resuming on the
			// captured context.
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.LoadAuthorizationScopeResourceItemAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);

			// The result is read back from the property after the load, so it is whatever the
			// manager left there.
			return AuthorizationScopeResourceItem;

		}



		/// <summary>
		/// Sets the parent reference with the same flags as the property setter, then returns the
		/// argument itself rather than reading the property again.
		/// </summary>
		public AuthorizationScopeResourceItem LoadAuthorizationScopeResourceItem(AuthorizationScopeResourceItem item)

		{

			LoadInstanceField(nameof(AuthorizationScopeResourceItem), item, true, true, false);

			return item;

		}



		/// <summary>
		/// Two overloads pick the field either by AuthorizationScopeResourceItemClaimField or by
		/// name string. Both forward all flags to the EntityFacade manager unchanged.
		/// </summary>
		public void LoadInstanceField(AuthorizationScopeResourceItemClaimField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)

		{

			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);

		}



		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)

		{

			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);

		}



		public void AcceptChanges()

		{

			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.AcceptChanges(this);

		}



		public AuthorizationScopeResourceItemClaim Copy()

		{

			// Passes null settings through to the manager.
			return Copy(null);

		}



		public AuthorizationScopeResourceItemClaim Copy(CopySettings settings)

		{

			var item = SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Copy(this, settings);

			return item;

		}



		public void Import(IAuthorizationScopeResourceItemClaim item)

		{

			Import(item, null);

		}



		public void Import(IAuthorizationScopeResourceItemClaim item, CopySettings settings)

		{

			// This instance goes to the manager as the first argument and the given item as the
			// second, along with any settings, which may be null through the shorter overload.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Import(this, item, settings);

		}



		public async Task<AuthorizationScopeResourceItemClaim> SaveItemAsync()

		{

			// Each SaveItemAsync overload returns the manager's result instead of this instance;
			// they differ only in passing nothing, a SaveMode or SaveSettings.
			var item = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.SaveItemAsync(this).ConfigureAwait(false);

			return item;

		}



		public async Task<AuthorizationScopeResourceItemClaim> SaveItemAsync(SaveMode mode)

		{

			var item = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.SaveItemAsync(this, mode).ConfigureAwait(false);

			return item;

		}



		public async Task<AuthorizationScopeResourceItemClaim> SaveItemAsync(SaveSettings settings)

		{

			var item = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.SaveItemAsync(this, settings).ConfigureAwait(false);

			return item;

		}



		public BrokenRuleCollection Validate()

		{

			// Broken rules come back as a collection from the manager rather than as an exception.
			var item = SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Validate(this);

			return item;

		}



		public BrokenRuleCollection Validate(ValidationSettings settings)

		{

			var item = SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Validate(this, settings);

			return item;

		}



		public void Initialize()

		{

			// Initialization is handled entirely by the manager, with or without
			// InitializeSettings.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Initialize(this);

		}



		public void Initialize(InitializeSettings settings)

		{

			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Initialize(this, settings);

		}

		#endregion

    }

}
