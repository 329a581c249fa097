using System;
using System.Security.Principal;
using System.Threading.Tasks;
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	#region AuthorizationScopeUser

	/// <summary>
	/// Each public property setter normalises its value, then hands it to
	/// AuthorizationScopeUserManager.LoadInstanceField so that change tracking and PropertyChanged
	/// stay in one place. The explicit IAuthorizationScopeUser members write the backing fields
	/// directly, bypassing normalisation, notification and state updates.
	/// </summary>
	public sealed class AuthorizationScopeUser : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBase, Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser, Zendenia.Data.IDataRowContextProvider
	{
		#region Constructors

		public AuthorizationScopeUser()
			: base()
		{ }

		public AuthorizationScopeUser(System.Nullable<Zendenia.Data.DataRowState> dataRowState)
			: base(dataRowState)
		{ }

		#endregion

		#region Properties

		public System.Nullable<System.DateTime> AccessTime
		{
			get
			{
				// The getter passes the stored value through GetValidDateTime, so callers can
				// receive a normalised value rather than the raw field. The explicit interface
				// getter returns the field unchanged.
				var propertyEventArgs = new PropertyEventData<System.Nullable<System.DateTime>>(Zendenia.Business.ValidationManager.GetValidDateTime(_AccessTime));
				return propertyEventArgs.Value;
			}
			set
			{
				// The value is normalised to a UTC DateTime before change detection, so a local
				// time is compared and stored in its UTC form. A null value still clears
				// AccessTime.
				value = Zendenia.Business.ValidationManager.GetValidUniversalDateTime(value, DateTimeKind.Utc);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<System.Nullable<System.DateTime>>(value, _AccessTime);
				if (!eventArgs.Cancel)
					LoadInstanceField("AccessTime", eventArgs.Value, true, true, true);
			}
		}
		private System.Nullable<System.DateTime> _AccessTime = null;

		public long AuthorizationScopeId
		{
			get
			{
				var propertyEventArgs = new PropertyEventData<long>(_AuthorizationScopeId);
				return propertyEventArgs.Value;
			}
			set
			{
				// Both bounds are null, so no range limit is applied to the id here. Zero, the
				// field default, is accepted.
				value = Zendenia.Business.ValidationManager.GetValidInt64(value, null, null);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<long>(value, _AuthorizationScopeId);
				if (!eventArgs.Cancel)
					LoadInstanceField("AuthorizationScopeId", eventArgs.Value, true, true, true);
			}
		}
		private long _AuthorizationScopeId = 0;

		public System.DateTime CreatedTime
		{
			get
			{
				var propertyEventArgs = new PropertyEventData<System.DateTime>(Zendenia.Business.ValidationManager.GetValidDateTime(_CreatedTime));
				return propertyEventArgs.Value;
			}
			set
			{
				value = Zendenia.Business.ValidationManager.GetValidUniversalDateTime(value, DateTimeKind.Utc);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<System.DateTime>(value, _CreatedTime);
				if (!eventArgs.Cancel)
					LoadInstanceField("CreatedTime", eventArgs.Value, true, true, true);
			}
		}
		/// <summary>
		/// A new instance starts with the current UTC time rather than DateTime.MinValue. Loading
		/// or importing a record is expected to overwrite this.
		/// </summary>
		private System.DateTime _CreatedTime = DateTime.UtcNow;

		public bool IsActive
		{
			get
			{
				var propertyEventArgs = new PropertyEventData<bool>(_IsActive);
				return propertyEventArgs.Value;
			}
			set
			{
				// IsActive has no validation step, unlike the other properties. Only the cancel
				// check applies.
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<bool>(value, _IsActive);
				if (!eventArgs.Cancel)
					LoadInstanceField("IsActive", eventArgs.Value, true, true, true);
			}
		}
		private bool _IsActive = false;

		public System.DateTime UpdatedTime
		{
			get
			{
				var propertyEventArgs = new PropertyEventData<System.DateTime>(Zendenia.Business.ValidationManager.GetValidDateTime(_UpdatedTime));
				return propertyEventArgs.Value;
			}
			set
			{
				value = Zendenia.Business.ValidationManager.GetValidUniversalDateTime(value, DateTimeKind.Utc);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<System.DateTime>(value, _UpdatedTime);
				if (!eventArgs.Cancel)
					LoadInstanceField("UpdatedTime", eventArgs.Value, true, true, true);
			}
		}
		/// <summary>
		/// This also defaults to the current UTC time, so a new entity has CreatedTime and
		/// UpdatedTime from two separate UtcNow reads. They may differ by a tick.
		/// </summary>
		private System.DateTime _UpdatedTime = DateTime.UtcNow;

		public string UserClaims
		{
			get
			{
				var propertyEventArgs = new PropertyEventData<string>(_UserClaims);
				return propertyEventArgs.Value;
			}
			set
			{
				// GetValidString runs with no length limit here, unlike UserId. The false argument
				// is passed the same way in all three string setters.
				value = Zendenia.Business.ValidationManager.GetValidString(value, false, null);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<string>(value, _UserClaims);
				if (!eventArgs.Cancel)
					LoadInstanceField("UserClaims", eventArgs.Value, true, true, true);
			}
		}
		private string _UserClaims = string.Empty;

		public string UserContext
		{
			get
			{
				var propertyEventArgs = new PropertyEventData<string>(_UserContext);
				return propertyEventArgs.Value;
			}
			set
			{
				value = Zendenia.Business.ValidationManager.GetValidString(value, false, null);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<string>(value, _UserContext);
				if (!eventArgs.Cancel)
					LoadInstanceField("UserContext", eventArgs.Value, true, true, true);
			}
		}
		private string _UserContext = string.Empty;

		public string UserId
		{
			get
			{
				var propertyEventArgs = new PropertyEventData<string>(_UserId);
				return propertyEventArgs.Value;
			}
			set
			{
				// UserId is the only string property given a length argument, 128. The interface
				// setter bypasses this limit.
				value = Zendenia.Business.ValidationManager.GetValidString(value, false, 128);
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<string>(value, _UserId);
				if (!eventArgs.Cancel)
					LoadInstanceField("UserId", eventArgs.Value, true, true, true);
			}
		}
		private string _UserId = string.Empty;


		#region IAuthorizationScopeUser

		/// <summary>
		/// These interface members read and write the raw backing fields with no normalisation, no
		/// PropertyChanged and no DataRowState change. A value set through here, such as a non-UTC
		/// DateTime or a UserId longer than 128 characters, is stored exactly as given.
		/// </summary>
		System.Nullable<System.DateTime> Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser.AccessTime 
		{
			get
			{
				return _AccessTime;
			}
			set
			{
				_AccessTime = value;
			}
		}

		long Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser.AuthorizationScopeId 
		{
			get
			{
				return _AuthorizationScopeId;
			}
			set
			{
				_AuthorizationScopeId = value;
			}
		}

		System.DateTime Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser.CreatedTime 
		{
			get
			{
				return _CreatedTime;
			}
			set
			{
				_CreatedTime = value;
			}
		}

		bool Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser.IsActive 
		{
			get
			{
				return _IsActive;
			}
			set
			{
				_IsActive = value;
			}
		}

		System.DateTime Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser.UpdatedTime 
		{
			get
			{
				return _UpdatedTime;
			}
			set
			{
				_UpdatedTime = value;
			}
		}

		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser.UserClaims 
		{
			get
			{
				return _UserClaims;
			}
			set
			{
				_UserClaims = value;
			}
		}

		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser.UserContext 
		{
			get
			{
				return _UserContext;
			}
			set
			{
				_UserContext = value;
			}
		}

		string Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser.UserId 
		{
			get
			{
				return _UserId;
			}
			set
			{
				_UserId = value;
			}
		}

		Zendenia.AuthorizationManager.Data.IAuthorizationScope Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser.AuthorizationScope 
		{
			get
			{
				return _AuthorizationScope;
			}
			set
			{
				// UpdateChildProperty receives the old and new values, so it must run before the
				// field is overwritten. If it ran afterwards, both arguments would be the new
				// value.
				UpdateChildProperty(_AuthorizationScope, value);
				// The "as" cast stores null when the value is an IAuthorizationScope that is not
				// this client AuthorizationScope type, so the parent is dropped silently rather
				// than raising an exception.
				_AuthorizationScope = value as AuthorizationScope;
			}
		}

		#endregion

		#endregion

		#region Relational Properties

		private AuthorizationScope _AuthorizationScope;

		public AuthorizationScope AuthorizationScope
		{
			get
			{
				return _AuthorizationScope;
			}
			set
			{
				var eventArgs = new Zendenia.Business.PropertyChangeEventData<AuthorizationScope>(value, _AuthorizationScope);
				if (!eventArgs.Cancel)
					LoadInstanceField("AuthorizationScope", eventArgs.Value, true, true, false);
			}
		}

		#endregion

		#region IDataRowContextProvider

		protected override string DataRowStorageKey
		{
			get
			{
				// The storage key is computed by the manager from the entity's current state on
				// every read, not cached, so it can change if the identifying fields change.
				return SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.GetKey(this);
			}
		}

		public override bool DataRowIsBusy
		{
			get
			{
				return SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.DataRowIsBusy(this);
			}
		}

		public override bool DataRowStateIsDirty
		{
			get
			{
				return SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.DataRowStateIsDirty(this);
			}
		}

		#endregion

		#region Load

		/// <summary>
		/// Loads the value of the parent field AuthorizationScope using default criteria.
		/// </summary>
		public async Task<AuthorizationScope> LoadAuthorizationScopeAsync()
		{
			// This uses the defaults: no refresh of an already loaded parent, PropertyChanged
			// raised, default criteria and no strategy context.
			var item = await LoadAuthorizationScopeAsync(false, true, null, null).ConfigureAwait(false);
			return item;
		}

		/// <summary>
		/// Loads the value of the parent field AuthorizationScope.
		/// </summary>
		/// <param name="refresh">True to refresh the value if it already exists, false to not refresh the value.</param>
		/// <param name="raisePropertyChanged">True to raise the PropertyChanged event, otherwise false.</param>
		/// <param name="criteria">The search criteria to use when fetching the value, null to use default criteria.</param>
		/// <param name="strategyContext">A startegy specific context string, null to not use a context string.</param>
		public async Task<AuthorizationScope> LoadAuthorizationScopeAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// The manager assigns the loaded scope onto this entity, so the method returns the
			// property afterwards rather than a value taken from the call. If the load finds
			// nothing, the result is whatever AuthorizationScope then holds.
			await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.LoadAuthorizationScopeAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
			return this.AuthorizationScope;
		}

		/// <summary>
		/// Loads the value of the parent field AuthorizationScope.
		/// </summary>
		/// <param name="item">The element to load.</param>
		public AuthorizationScope LoadAuthorizationScope(AuthorizationScope item)
		{
			// Unlike the async overload, this assigns the supplied item directly with no fetch. It
			// uses the same flags as the AuthorizationScope setter, so the row state is left
			// unchanged.
			LoadInstanceField("AuthorizationScope", item, true, true, false);
			return item;
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Loads a property.
		/// </summary>
		/// <param name="fieldId">The property field.</param>
		/// <param name="value">The value to load.</param>
		/// <param name="cascade">true to cascade the load operation, otherwise false.</param>
		/// <param name="raisePropertyChanged">true to raise the PropertyChanged event, otherwise false.</param>
		/// <param name="updateState">true to update the DataRowState property, otherwise false.</param>
		public void LoadInstanceField(Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeUserField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}

		/// <summary>
		/// Loads a property.
		/// </summary>
		/// <param name="fieldName">The property field name.</param>
		/// <param name="value">The value to load.</param>
		/// <param name="cascade">true to cascade the load operation, otherwise false.</param>
		/// <param name="raisePropertyChanged">true to raise the PropertyChanged event, otherwise false.</param>
		/// <param name="updateState">true to update the DataRowState property, otherwise false.</param>
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// The string overload must receive a name the manager recognises. The property setters
			// rely on their literal names matching the property names.
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}

		/// <summary>
		/// Accepts all changes since the entity was created, loaded or last submited (saved).
		/// </summary>
		public void AcceptChanges()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.AcceptChanges(this);
		}

		/// <summary>
		/// Creates a deep copy of the current entity.
		/// </summary>
		public new AuthorizationScopeUser Copy()
		{
			// Passing null makes the manager copy using the original settings, as the overload's
			// documentation states.
			return Copy(null);
		}

		/// <summary>
		/// Creates a deep copy of the current entity.
		/// </summary>
		/// <param name="settings">Custom copy settings, null to copy the original settings.</param>
		public new AuthorizationScopeUser Copy(CopySettings settings)
		{
			// Copy all ordinary properties
			var item = SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Copy(this, settings);
			return item;
		}

		public void Import(Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser item)
		{
			// A null settings value is forwarded to the manager, which decides the defaults for
			// import.
			Import(item, null);
		}

		public void Import(Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser item, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Import(this, item, settings);
		}

		#endregion

		#region Save

		public async Task<AuthorizationScopeUser> SaveItemAsync()
		{
			// The returned instance comes from the data portal and may not be this object. Callers
			// should continue with the returned item.
			var item = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.SaveItemAsync(this).ConfigureAwait(false);
			return item;
		}

		public async Task<AuthorizationScopeUser> SaveItemAsync(Zendenia.Data.SaveMode mode)
		{
			var item = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.SaveItemAsync(this, mode).ConfigureAwait(false);
			return item;
		}

		public async Task<AuthorizationScopeUser> SaveItemAsync(Zendenia.Data.SaveSettings settings)
		{
			var item = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.SaveItemAsync(this, settings).ConfigureAwait(false);
			return item;
		}

		#endregion

		#region Validation

		/// <summary>
		/// Validates all properties of the entity.
		/// </summary>
		public BrokenRuleCollection Validate()
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Validate(this);
		}

		/// <summary>
		/// Validates all properties of the entity.
		/// </summary>
		/// <param name="settings">The validation settings to use.</param>
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Validate(this, settings);
		}

		#endregion

		#region IZendeniaInitialize

		/// <summary>
		/// Used by Zendenia dispatchers to let the entity initialize itself.
		/// </summary>
		public void Initialize()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Initialize(this);
		}

		/// <summary>
		/// Used by Zendenia dispatchers to let the entity initialize itself.
		/// </summary>
		/// <param name="settings">The initialize settings to use.</param>
		public void Initialize(InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Initialize(this, settings);
		}

		#endregion
	}

	#endregion
}
