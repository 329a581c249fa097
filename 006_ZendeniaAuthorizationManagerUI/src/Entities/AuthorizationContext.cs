/*
 * Holds one authorization check's inputs (action, sub-action, resource, resource item, claim type
 * and value, user name) plus an optional id, and hands all behaviour to the
 * AuthorizationContextManager reached through SystemContextConfig.Current.EntityFacade. Public
 * setters never assign a backing field themselves. They validate the value and pass it by field
 * name to LoadInstanceField, which forwards to the manager. The explicit IAuthorizationContext
 * members read and write the same fields directly, so the class has two write paths over one
 * shared set of fields.
 */
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Security;
using System;
using Zendenia.AuthorizationManager;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed class AuthorizationContext : Core.BusinessBase, IAuthorizationContext
	{
		/// <summary>
		/// Every property below follows this pattern: the getter wraps the field in
		/// PropertyEventData and returns its Value, and the setter validates, builds a
		/// PropertyChangeEventData from the new and current values and stores through
		/// LoadInstanceField unless Cancel is set.
		/// </summary>
		public string Action
		{
			get
			{
				var propertyArgs = new PropertyEventData<String>(this._Action);
				return propertyArgs.Value;
			}
			set
			{
				// All string setters here pass false as the second argument, where
				// ActionOption.Name passes true.
				value = ValidationManager.GetValidString(value, false);
				var propertyArgs = new PropertyChangeEventData<String>(value, this._Action);
				if (!propertyArgs.Cancel)
				{
					// The string is the key given to the manager's by-name overload; each setter
					// uses its own property name verbatim.
					LoadInstanceField("Action", propertyArgs.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// The only nullable value type here; its field starts null, whereas every string field
		/// starts empty.
		/// </summary>
		public int? AuthorizationContextId
		{
			get
			{
				var propertyArgs = new PropertyEventData<Nullable<int>>(this._AuthorizationContextId);
				return propertyArgs.Value;
			}
			// Only this assembly can set the id through the property, and the value goes through
			// GetValidInt32 instead of GetValidString.
			internal set
			{
				value = ValidationManager.GetValidInt32(value);
				var propertyArgs = new PropertyChangeEventData<Nullable<int>>(value, this._AuthorizationContextId);
				if (!propertyArgs.Cancel)
				{
					LoadInstanceField("AuthorizationContextId", propertyArgs.Value, true, true, true);
				}
			}
		}
		public string ClaimType
		{
			get
			{
				var propertyArgs = new PropertyEventData<String>(this._ClaimType);
				return propertyArgs.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false);
				var propertyArgs = new PropertyChangeEventData<String>(value, this._ClaimType);
				if (!propertyArgs.Cancel)
				{
					LoadInstanceField("ClaimType", propertyArgs.Value, true, true, true);
				}
			}
		}
		public string ClaimValue
		{
			get
			{
				var propertyArgs = new PropertyEventData<String>(this._ClaimValue);
				return propertyArgs.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false);
				var propertyArgs = new PropertyChangeEventData<String>(value, this._ClaimValue);
				if (!propertyArgs.Cancel)
				{
					LoadInstanceField("ClaimValue", propertyArgs.Value, true, true, true);
				}
			}
		}
		public string Resource
		{
			get
			{
				var propertyArgs = new PropertyEventData<String>(this._Resource);
				return propertyArgs.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false);
				var propertyArgs = new PropertyChangeEventData<String>(value, this._Resource);
				if (!propertyArgs.Cancel)
				{
					LoadInstanceField("Resource", propertyArgs.Value, true, true, true);
				}
			}
		}
		public string ResourceItemId
		{
			get
			{
				var propertyArgs = new PropertyEventData<String>(this._ResourceItemId);
				return propertyArgs.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false);
				var propertyArgs = new PropertyChangeEventData<String>(value, this._ResourceItemId);
				if (!propertyArgs.Cancel)
				{
					LoadInstanceField("ResourceItemId", propertyArgs.Value, true, true, true);
				}
			}
		}
		public string SubAction
		{
			get
			{
				var propertyArgs = new PropertyEventData<String>(this._SubAction);
				return propertyArgs.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false);
				var propertyArgs = new PropertyChangeEventData<String>(value, this._SubAction);
				if (!propertyArgs.Cancel)
				{
					LoadInstanceField("SubAction", propertyArgs.Value, true, true, true);
				}
			}
		}
		public string UserName
		{
			get
			{
				var propertyArgs = new PropertyEventData<String>(this._UserName);
				return propertyArgs.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false);
				var propertyArgs = new PropertyChangeEventData<String>(value, this._UserName);
				if (!propertyArgs.Cancel)
				{
					LoadInstanceField("UserName", propertyArgs.Value, true, true, true);
				}
			}
		}

		/// <summary>
		/// Computed by the manager from this instance on each read, never cached.
		/// </summary>
		protected override string DataRowStorageKey
		{
			get
			{
				return SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.GetKey(this);
			}
		}
		
		#region Methods

		/// <summary>
		/// One overload takes an AuthorizationContextField, the other the field name the setters
		/// use; both pass the three flags through unchanged.
		/// </summary>
		public void LoadInstanceField(AuthorizationContextField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}
		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.AcceptChanges(this);
		}
		public AuthorizationContext Copy()
		{
			// Both Copy and Import without settings forward null to their overloads.
			return Copy(null);
		}
	    public AuthorizationContext Copy(CopySettings settings)
		{
			var result = SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Copy(this, settings);
			return result;
		}
		public void Import(IAuthorizationContext item)
		{
			Import(item, null);
		}
		public void Import(IAuthorizationContext item, CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Import(this, item, settings);
		}	
		/// <summary>
		/// Validation results come back as a BrokenRuleCollection from the manager; the overload
		/// adds ValidationSettings.
		/// </summary>
		public BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Validate(this);
		}
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Validate(this, settings);
		}
		/// <summary>
		/// Initialization is left entirely to the manager, with or without InitializeSettings.
		/// </summary>
		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Initialize(this);
		}
		public void Initialize(InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Initialize(this, settings);	
		}
		#endregion
		
		#region IAuthorizationContext Members

		/// <summary>
		/// These write the fields directly, skipping ValidationManager and LoadInstanceField, so no
		/// cascade or state update is requested.
		/// </summary>
		string IAuthorizationContext.Action { get { return this._Action; } set { this._Action = value; } }
		int? IAuthorizationContext.AuthorizationContextId { get { return this._AuthorizationContextId; } set { this._AuthorizationContextId = value; } }
		string IAuthorizationContext.ClaimType { get { return this._ClaimType; } set { this._ClaimType = value; } }
		string IAuthorizationContext.ClaimValue { get { return this._ClaimValue; } set { this._ClaimValue = value; } }
		string IAuthorizationContext.Resource { get { return this._Resource; } set { this._Resource = value; } }
		string IAuthorizationContext.ResourceItemId { get { return this._ResourceItemId; } set { this._ResourceItemId = value; } }
		string IAuthorizationContext.SubAction { get { return this._SubAction; } set { this._SubAction = value; } }
		string IAuthorizationContext.UserName { get { return this._UserName; } set { this._UserName = value; } }
		#endregion
		
		#region Private Fields
		/// <summary>
		/// Strings start empty and the id starts null, so a new context has no null strings until
		/// one is assigned through the interface.
		/// </summary>
		private string _Action = String.Empty;
		private int? _AuthorizationContextId = null;
		private string _ClaimType = String.Empty;
		private string _ClaimValue = String.Empty;
		private string _Resource = String.Empty;
		private string _ResourceItemId = String.Empty;
		private string _SubAction = String.Empty;
		private string _UserName = String.Empty;
		#endregion

		#region Constructors

		public AuthorizationContext()
		{
		}
		/// <summary>
		/// Passes the optional row state to Core.BusinessBase.
		/// </summary>
		public AuthorizationContext(DataRowState? dataRowState)
			: base(dataRowState)
		{
		}
		#endregion
	}
}
