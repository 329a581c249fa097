/*
 * Holds one user configuration record: a name, a start-up news flag, a start page, three security
 * token service strings, a nullable id and a child collection of server connections. The public
 * setters run strings and the id through ValidationManager, then hand the value to the
 * UserConfigurationManager's LoadInstanceField instead of writing the field, so the manager
 * decides how the field changes, whether children cascade, whether PropertyChanged fires and
 * whether row state is updated. The explicit IUserConfiguration members read and write the same
 * fields directly. Copying, import, validation, initialization and row-state queries are delegated
 * to that manager through SystemContextConfig.Current.EntityFacade.
 */
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Represents the UserConfiguration entity.
	/// </summary>
	public sealed partial class UserConfiguration : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBase, IUserConfiguration
	{
		#region Fields

		/// <summary>
		/// In this part of the class the backing fields are assigned only by the explicit
		/// IUserConfiguration members and SetServerConnections; the public setters go through the
		/// manager.
		/// </summary>
		private string _Name = string.Empty;
		private bool _ShowNewsAtStartup = false;
		/// <summary>
		/// Casting 0 gives the enum's zero value as the default start page, whether or not PageType
		/// names a member with that value.
		/// </summary>
		private Zendenia.AuthorizationManager.Data.PageType _StartPageId = (global::Zendenia.AuthorizationManager.Data.PageType)(0);
		private string _STSAddress = string.Empty;
		private string _STSClientId = string.Empty;
		private string _STSClientSecret = string.Empty;
		private int? _UserConfigurationId;
		/// <summary>
		/// No constructor here assigns it, so it stays null until a collection is loaded or
		/// SetServerConnections stores one.
		/// </summary>
		private Zendenia.AuthorizationManager.UI.Entities.ServerConnectionCollection _ServerConnections;

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		public string Name
		{
			get
			{
				// Each getter wraps the backing field in PropertyEventData and returns its Value
				// rather than the field itself.
				var propEventParams = new PropertyEventData<string>(this._Name);
				return propEventParams.Value;
			}
			set
			{
				// The string first passes through ValidationManager.GetValidString, so the change
				// check and the loaded value use its result, not the raw argument.
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._Name);
				// If not cancelled, the field is loaded by name (the enum's ToString) with
				// cascade, PropertyChanged and state update all set to true; a cancelled change
				// leaves the field as it was.
				if (!propEventParams.Cancel)
					LoadInstanceField(UserConfigurationField.Name.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the ShowNewsAtStartup.
		/// </summary>
		public bool ShowNewsAtStartup
		{
			get
			{
				var propEventParams = new PropertyEventData<bool>(this._ShowNewsAtStartup);
				return propEventParams.Value;
			}
			set
			{
				// The bool and enum setters skip ValidationManager, so any value, including a
				// PageType number with no named member, goes straight to the change check.
				var propEventParams = new PropertyChangeEventData<bool>(value, this._ShowNewsAtStartup);
				if (!propEventParams.Cancel)
					LoadInstanceField(UserConfigurationField.ShowNewsAtStartup.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the StartPageId.
		/// </summary>
		public Zendenia.AuthorizationManager.Data.PageType StartPageId
		{
			get
			{
				var propEventParams = new PropertyEventData<Zendenia.AuthorizationManager.Data.PageType>(this._StartPageId);
				return propEventParams.Value;
			}
			set
			{
				var propEventParams = new PropertyChangeEventData<Zendenia.AuthorizationManager.Data.PageType>(value, this._StartPageId);
				if (!propEventParams.Cancel)
					LoadInstanceField(UserConfigurationField.StartPageId.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the STSAddress.
		/// </summary>
		public string STSAddress
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._STSAddress);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._STSAddress);
				if (!propEventParams.Cancel)
					LoadInstanceField(UserConfigurationField.STSAddress.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the STSClientId.
		/// </summary>
		public string STSClientId
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._STSClientId);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._STSClientId);
				if (!propEventParams.Cancel)
					LoadInstanceField(UserConfigurationField.STSClientId.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the STSClientSecret.
		/// </summary>
		public string STSClientSecret
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._STSClientSecret);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._STSClientSecret);
				if (!propEventParams.Cancel)
					LoadInstanceField(UserConfigurationField.STSClientSecret.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the UserConfigurationId.
		/// </summary>
		public int? UserConfigurationId
		{
			get
			{
				var propEventParams = new PropertyEventData<int?>(this._UserConfigurationId);
				return propEventParams.Value;
			}
			internal set
			{
				// GetValidInt32 runs on the nullable id before loading; unlike the other
				// properties, this setter is internal.
				value = ValidationManager.GetValidInt32(value, null, null);
				var propEventParams = new PropertyChangeEventData<int?>(value, this._UserConfigurationId);
				if (!propEventParams.Cancel)
					LoadInstanceField(UserConfigurationField.UserConfigurationId.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the ServerConnections.
		/// </summary>
		public ServerConnectionCollection ServerConnections { get { return this._ServerConnections; } internal set { LoadInstanceField("ServerConnections", value, true, false, false); } }

		/// <summary>
		/// The storage key, busy flag and dirty flag are computed by the manager on every read, not
		/// cached on the entity.
		/// </summary>
		protected override string DataRowStorageKey { get { return SystemContextConfig.Current.EntityFacade.UserConfigurationManager.GetKey(this); } }
		public override bool DataRowIsBusy { get { return SystemContextConfig.Current.EntityFacade.UserConfigurationManager.DataRowIsBusy(this); } }
		public override bool DataRowStateIsDirty { get { return SystemContextConfig.Current.EntityFacade.UserConfigurationManager.DataRowStateIsDirty(this); } }

		#endregion
		#region Constructors

		/// <summary>
		/// The parameterless form leaves row state to the base default; the other passes a possibly
		/// null DataRowState to the base.
		/// </summary>
		public UserConfiguration()
		{
		}

		public UserConfiguration(DataRowState? dataRowState) : base(dataRowState)
		{
		}

		#endregion
		#region Methods

		/// <summary>
		/// Loads the collection with cascade and PropertyChanged on but state update off; the
		/// internal ServerConnections setter also turns PropertyChanged off, so neither path asks
		/// the manager to update row state.
		/// </summary>
		public void LoadServerConnections(ServerConnectionCollection value)
		{
			LoadInstanceField("ServerConnections", value, true, true, false);
		}

		/// <summary>
		/// The overloads name the field by UserConfigurationField or by string; the properties pass
		/// the enum's ToString, while ServerConnections uses the literal "ServerConnections".
		/// </summary>
		public void LoadInstanceField(UserConfigurationField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}

		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}

		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.AcceptChanges(this);
		}

		public UserConfiguration Copy()
		{
			// Copy() and Import(item) pass null settings to their fuller overloads, so each pair
			// ends in one manager call.
			return this.Copy(null);
		}

		public UserConfiguration Copy(CopySettings settings)
		{
			var retVal = SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Copy(this, settings);
			return retVal;
		}

		public void Import(IUserConfiguration item)
		{
			Import(item, null);
		}

		public void Import(IUserConfiguration item, CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Import(this, item, settings);
		}

		public BrokenRuleCollection Validate()
		{
			// The settings-free Validate and Initialize reach separate manager overloads rather
			// than passing null.
			return SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Validate(this, settings);
		}

		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Initialize(this);
		}


		public void Initialize(InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Initialize(this, settings);
		}

		/// <summary>
		/// These members use the raw fields and skip ValidationManager, the change event data and
		/// LoadInstanceField, so values set here raise no PropertyChanged and update no row state
		/// from this code.
		/// </summary>
		string IUserConfiguration.Name { get { return this._Name; } set { this._Name = value; } }
		bool IUserConfiguration.ShowNewsAtStartup { get { return this._ShowNewsAtStartup; } set { this._ShowNewsAtStartup = value; } }
		global::Zendenia.AuthorizationManager.Data.PageType IUserConfiguration.StartPageId { get { return this._StartPageId; } set { this._StartPageId = value; } }
		string IUserConfiguration.STSAddress { get { return this._STSAddress; } set { this._STSAddress = value; } }
		string IUserConfiguration.STSClientId { get { return this._STSClientId; } set { this._STSClientId = value; } }
		string IUserConfiguration.STSClientSecret { get { return this._STSClientSecret; } set { this._STSClientSecret = value; } }
		int? IUserConfiguration.UserConfigurationId { get { return this._UserConfigurationId; } set { this._UserConfigurationId = value; } }
		IEnumerable<IServerConnection> IUserConfiguration.ServerConnections { get { return this._ServerConnections; } }

		void IUserConfiguration.SetServerConnections(IDataRowProvider<IServerConnection> items)
		{
			// The base sees the old collection and the new items before the field is replaced, so
			// these two lines must stay in this order.
			base.UpdateChildProperty(this._ServerConnections, items);
			// The as cast stores null when items is null or is not a ServerConnectionCollection,
			// and ServerConnections then returns null.
			this._ServerConnections = items as ServerConnectionCollection;
		}

		#endregion
	}
}
