/*
 * Holds one claim row as seven private fields and exposes them through two surfaces. The public
 * property setters run each value through validation and change-event data, then hand the write to
 * LoadInstanceField. LoadInstanceField forwards the write to the claim manager on
 * SystemContext.Current.EntityFacade. The explicit interface members read and write the same
 * fields directly and bypass that path. Loading the related action, saving, copying, importing,
 * validating and initializing all forward this instance to a manager on EntityFacade or
 * DataPortal, and the class keeps no other state of its own.
 */
using System;
using System.Threading.Tasks;
using Zendenia;
using Zendenia.AuthorizationManager;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Sealed, so the two property surfaces below cannot be overridden; code holding the object as
	/// IAuthorizationScopeResourceActionClaim always gets the direct field access.
	/// </summary>
	public sealed class AuthorizationScopeResourceActionClaim : Core.BusinessBase, IAuthorizationScopeResourceActionClaim, IDataRowContextProvider
	{
        #region Fields

        /// <summary>
        /// Starts as null and stays null until it is loaded through one of the Load methods or
        /// assigned through a setter.
        /// </summary>
        private AuthorizationScopeResourceAction _AuthorizationScopeResourceAction;
        /// <summary>
        /// Nullable and defaults to null, unlike the non-nullable foreign key below, which starts
        /// at 0.
        /// </summary>
        private long? _AuthorizationScopeResourceActionClaimId = default(long?);
        private long _AuthorizationScopeResourceActionId = (long)0;
        private string _ClaimType = string.Empty;
        /// <summary>
        /// Casting 0 selects whichever enum member has underlying value 0.
        /// </summary>
        private Zendenia.Data.ComparisonOperator _ComparisonOperator = (Zendenia.Data.ComparisonOperator)0;
        private bool _IsEnabled = (bool)false;
        private string _Value = string.Empty;

        #endregion

        #region Properties

        public long? AuthorizationScopeResourceActionClaimId
        {
        	get
        	{
				// The getter reads the value back through a PropertyEventData wrapper instead of
				// returning the field directly.
				var eventArgs = new Zendenia.Business.PropertyEventData<long?>(_AuthorizationScopeResourceActionClaimId);
				return eventArgs.Value;
			}
			// Internal, so only code in the same assembly can change the identifier through this
			// property; the interface setter further down has no such limit.
			internal set
			{
				value = Zendenia.Business.ValidationManager.GetValidInt64(value, null, null);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<long?>(value, _AuthorizationScopeResourceActionClaimId);
				// If the change event data reports Cancel, the write is dropped silently with no
				// exception, and the field keeps its old value.
				if (eventArgs.Cancel == false)
					LoadInstanceField("AuthorizationScopeResourceActionClaimId", eventArgs.Value, true, true, true);
			}
        }
        
        public long AuthorizationScopeResourceActionId
        {
        	get
        	{
				var eventArgs = new Zendenia.Business.PropertyEventData<long>(_AuthorizationScopeResourceActionId);
				return eventArgs.Value;
			}
			set
			{
				// The validated result is converted to a non-nullable long before the change event
				// data is built.
				value = Convert.ToInt64(Zendenia.Business.ValidationManager.GetValidInt64(value, null, null));
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<long>(value, _AuthorizationScopeResourceActionId);
				if (eventArgs.Cancel == false)
					LoadInstanceField("AuthorizationScopeResourceActionId", eventArgs.Value, true, true, true);
			}
        }
        
        public string ClaimType
        {
        	get
        	{
				var eventArgs = new Zendenia.Business.PropertyEventData<string>(_ClaimType);
				return eventArgs.Value;
			}
			set
			{
				// Text is passed through GetValidString and then Convert.ToString before the
				// change is considered; Value below follows the same steps.
				value = Convert.ToString(Zendenia.Business.ValidationManager.GetValidString(value, false, null));
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<string>(value, _ClaimType);
				if (eventArgs.Cancel == false)
					LoadInstanceField("ClaimType", eventArgs.Value, true, true, true);
			}
        }
        
        public Zendenia.Data.ComparisonOperator ComparisonOperator
        {
        	get
        	{
				var eventArgs = new Zendenia.Business.PropertyEventData<Zendenia.Data.ComparisonOperator>(_ComparisonOperator);
				return eventArgs.Value;
			}
			set
			{
				// Unlike the numeric and text setters, this one and IsEnabled skip
				// ValidationManager, so any enum value reaches the change event unchecked.
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<Zendenia.Data.ComparisonOperator>(value, _ComparisonOperator);
				if (eventArgs.Cancel == false)
					LoadInstanceField("ComparisonOperator", eventArgs.Value, true, true, true);
			}
        }
        
        public bool IsEnabled
        {
        	get
        	{
				var eventArgs = new Zendenia.Business.PropertyEventData<bool>(_IsEnabled);
				return eventArgs.Value;
			}
			set
			{
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<bool>(value, _IsEnabled);
				if (eventArgs.Cancel == false)
					LoadInstanceField("IsEnabled", eventArgs.Value, true, true, true);
			}
        }
        
        public string Value
        {
        	get
        	{
				var eventArgs = new Zendenia.Business.PropertyEventData<string>(_Value);
				return eventArgs.Value;
			}
			set
			{
				value = Convert.ToString(Zendenia.Business.ValidationManager.GetValidString(value, false, null));
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<string>(value, _Value);
				if (eventArgs.Cancel == false)
					LoadInstanceField("Value", eventArgs.Value, true, true, true);
			}
        }
        
        /// <summary>
        /// The getter returns the field without event data.
        /// </summary>
        public AuthorizationScopeResourceAction AuthorizationScopeResourceAction
        {
        	get
        	{
        		return _AuthorizationScopeResourceAction;
        	}
			set
			{
				// The setter passes false as the last argument, which is updateState by the
				// overload at 284, so assigning the relation does not update state the way the
				// scalar setters do.
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<AuthorizationScopeResourceAction>(value, _AuthorizationScopeResourceAction);
				if (eventArgs.Cancel == false)
					LoadInstanceField("AuthorizationScopeResourceAction", eventArgs.Value, true, true, false);
			}
        }
        
        /// <summary>
        /// This explicit implementation and the six that follow write the backing fields straight
        /// away, with no validation, no Cancel check and no LoadInstanceField call.
        /// </summary>
        long? IAuthorizationScopeResourceActionClaim.AuthorizationScopeResourceActionClaimId
        {
        	get
        	{
				return _AuthorizationScopeResourceActionClaimId;
			}
			set
			{
				_AuthorizationScopeResourceActionClaimId = value;
			}
        }
        
        long IAuthorizationScopeResourceActionClaim.AuthorizationScopeResourceActionId
        {
        	get
        	{
				return _AuthorizationScopeResourceActionId;
			}
			set
			{
				_AuthorizationScopeResourceActionId = value;
			}
        }
        
        string IAuthorizationScopeResourceActionClaim.ClaimType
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
        
        Zendenia.Data.ComparisonOperator IAuthorizationScopeResourceActionClaim.ComparisonOperator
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
        
        bool IAuthorizationScopeResourceActionClaim.IsEnabled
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
        
        string IAuthorizationScopeResourceActionClaim.Value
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
        
        IAuthorizationScopeResourceAction IAuthorizationScopeResourceActionClaim.AuthorizationScopeResourceAction
        {
        	get
        	{
        		return _AuthorizationScopeResourceAction;
        	}
			set
			{
				// UpdateChildProperty receives the old and new objects before the field is
				// overwritten. The as cast then stores null if value is some other
				// IAuthorizationScopeResourceAction implementation.
				UpdateChildProperty(_AuthorizationScopeResourceAction, value);
				_AuthorizationScopeResourceAction = value as AuthorizationScopeResourceAction;
			}
        }
        
        /// <summary>
        /// The key is asked of the manager on every read and is not cached here.
        /// </summary>
        protected override string DataRowStorageKey
        {
        	get
        	{
				return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.GetKey(this);
			}
        }
        
        /// <summary>
        /// Busy and dirty state live in the manager and are queried per read; this class keeps no
        /// flag of its own.
        /// </summary>
        public override bool DataRowIsBusy
        {
        	get
        	{
        		return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.DataRowIsBusy(this);
        	}
        }
        
        public override bool DataRowStateIsDirty
        {
        	get
        	{
        		return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.DataRowStateIsDirty(this);
        	}
        }
        
        #endregion
        
        #region Constructors
        
        public AuthorizationScopeResourceActionClaim() : base()
        {
        }
        
        /// <summary>
        /// A null dataRowState is passed through to the base constructor unchanged.
        /// </summary>
        public AuthorizationScopeResourceActionClaim(Nullable<DataRowState> dataRowState) : base(dataRowState)
        {
        }
        
        #endregion

        #region Methods
        
		/// <summary>
		/// Uses the defaults: no refresh, raise property changed, no criteria and no strategy
		/// context.
		/// </summary>
		public async Task<AuthorizationScopeResourceAction> LoadAuthorizationScopeResourceActionAsync()
		{
			return await LoadAuthorizationScopeResourceActionAsync(refresh: false, raisePropertyChanged: true, criteria: null, strategyContext: null).ConfigureAwait(false);
		}
		
		public async Task<AuthorizationScopeResourceAction> LoadAuthorizationScopeResourceActionAsync(bool refresh, bool raisePropertyChanged, FetchCriteria<AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> criteria, string strategyContext)
		{
			// ConfigureAwait(false) means the code after this await may run off the captured UI
			// context.
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.LoadAuthorizationScopeResourceActionAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
			// The result is read from the property after the portal call, so it is whatever the
			// portal assigned; the portal's own return value is not used.
			return this.AuthorizationScopeResourceAction;
		}
		
		/// <summary>
		/// The synchronous counterpart assigns the given item with cascade and change notification,
		/// leaves state unchanged, and hands back the same reference.
		/// </summary>
		public AuthorizationScopeResourceAction LoadAuthorizationScopeResourceAction(AuthorizationScopeResourceAction item)
		{
			LoadInstanceField("AuthorizationScopeResourceAction", item, cascade: true, raisePropertyChanged: true, updateState: false);
			return item;
		}
		
        /// <summary>
        /// Identifies the field by its enum; the string overload below is the one the property
        /// setters use.
        /// </summary>
        public void LoadInstanceField(Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceActionClaimField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
        {
            SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
        }

        public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
        {
             SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
        }

        /// <summary>
        /// Forwards to the manager, which decides what accepting changes means for this row.
        /// </summary>
        public void AcceptChanges()
        {
            SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.AcceptChanges(this);
        }
        
        public AuthorizationScopeResourceActionClaim Copy()
        {
			// Null settings leaves the copy behaviour to the manager.
			return Copy(settings: null);
        }
        
        public AuthorizationScopeResourceActionClaim Copy(CopySettings settings)
        {
			// The manager builds and returns the copy; this instance is passed only as the source.
			var result = SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Copy(this, settings);
			return result;
        }
        
        public void Import(IAuthorizationScopeResourceActionClaim item)
        {
        	Import(item, settings: null);
        }
        
        /// <summary>
        /// This instance is the target, and the manager reads from item.
        /// </summary>
        public void Import(IAuthorizationScopeResourceActionClaim item, CopySettings settings)
        {
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Import(this, item, settings);
        }
        
        public async Task<AuthorizationScopeResourceActionClaim> SaveItemAsync()
        {
			// Returns the instance the portal returns; nothing here requires it to be this same
			// object.
			return await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.SaveItemAsync(this).ConfigureAwait(false);
        }
		
		/// <summary>
		/// Same as above, but the caller chooses the SaveMode.
		/// </summary>
		public async Task<AuthorizationScopeResourceActionClaim> SaveItemAsync(SaveMode mode)
		{
			return await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.SaveItemAsync(this, mode).ConfigureAwait(false);
		}
        
        /// <summary>
        /// Same as above, but with caller-supplied SaveSettings.
        /// </summary>
        public async Task<AuthorizationScopeResourceActionClaim> SaveItemAsync(SaveSettings settings)
        {
			return await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.SaveItemAsync(this, settings).ConfigureAwait(false);
        }
        
        public BrokenRuleCollection Validate()
        {
			// Rule failures come back as a BrokenRuleCollection rather than as an exception.
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Validate(this);
        }
        
        public BrokenRuleCollection Validate(ValidationSettings settings)
        {
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Validate(this, settings);
        }
        
        public void Initialize()
        {
			// Initialization is done by the manager, not by the constructors, so callers must call
			// it explicitly when it is needed.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Initialize(this);
        }
        
        public void Initialize(InitializeSettings settings)
        {
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Initialize(this, settings);
        }
        #endregion
	}
}
