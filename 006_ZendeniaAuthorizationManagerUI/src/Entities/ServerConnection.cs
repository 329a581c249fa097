/*
 * Client-side entity for one server connection, holding address, credential and token fields plus
 * a link to its owning user configuration. Public setters normalise strings, wrap the new and old
 * values in a change-event object and, unless cancelled, hand the value to LoadInstanceField. They
 * never write the backing fields themselves. LoadInstanceField forwards to the
 * ServerConnectionManager of SystemContextConfig.Current.EntityFacade, which also answers the
 * storage key, busy and dirty queries. The explicit IServerConnection members read and write the
 * fields directly, and two static helpers look up a connection or its server manager in
 * SystemContext.Current.
 */
using System.Linq;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Represents the ServerConnection entity: the database of a local connection or the web service
	/// of a remote one, kept in the user configuration.
	/// </summary>
	public sealed partial class ServerConnection : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBase, IServerConnection
	{
		#region Fields

		/// <summary>
		/// Every string field starts as an empty string rather than null, so a getter returns empty
		/// text before anything is loaded.
		/// </summary>
		private string _AccessToken = string.Empty;
		private string _AuthorizationServer = string.Empty;
		/// <summary>
		/// A new instance defaults to the Local connection type, false flags and a
		/// UserConfigurationId of 0.
		/// </summary>
		private Zendenia.AuthorizationManager.Data.ConnectionType _ConnectionTypeId = Zendenia.AuthorizationManager.Data.ConnectionType.Local;
		private string _DataSource = string.Empty;
		private bool _IsEnabled = false;
		private bool _IsLoaded = false;
		private string _Name = string.Empty;
		private string _Password = string.Empty;
		private string _Provider = string.Empty;
		private string _ServerAddress = string.Empty;
		/// <summary>
		/// The only value field left null by default. It stays null until set through the internal
		/// setter or the interface.
		/// </summary>
		private int? _ServerConnectionId;
		private string _ServerRemoteAddress = string.Empty;
		private string _TokenType = string.Empty;
		private int _UserConfigurationId = 0;
		private string _UserId = string.Empty;
		/// <summary>
		/// Assigned through the explicit interface setter, which first passes the old and new
		/// values to UpdateChildProperty.
		/// </summary>
		private UserConfiguration _UserConfiguration;

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the AccessToken.
		/// </summary>
		public string AccessToken
		{
			get
			{
				// The event object is built and read straight back, so the getter returns the
				// backing field unchanged.
				var propEventParams = new PropertyEventData<string>(this._AccessToken);
				return propEventParams.Value;
			}
			set
			{
				// Runs before the change event is built. Both the event and the manager therefore
				// see the normalised string, not the raw input.
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._AccessToken);
				// When Cancel is set the call is skipped and the backing field keeps its old
				// value. Otherwise the field name is the enum member's name, here AccessToken, and
				// all three flags are true: cascade, raise property changed and update state.
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.AccessToken.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the AuthorizationServer.
		/// </summary>
		public string AuthorizationServer
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._AuthorizationServer);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._AuthorizationServer);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.AuthorizationServer.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the ConnectionTypeId.
		/// </summary>
		public Zendenia.AuthorizationManager.Data.ConnectionType ConnectionTypeId
		{
			get
			{
				var propEventParams = new PropertyEventData<Zendenia.AuthorizationManager.Data.ConnectionType>(this._ConnectionTypeId);
				return propEventParams.Value;
			}
			set
			{
				// Enum and boolean setters have no normalisation step; the raw value goes straight
				// into the change event.
				var propEventParams = new PropertyChangeEventData<Zendenia.AuthorizationManager.Data.ConnectionType>(value, this._ConnectionTypeId);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.ConnectionTypeId.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the DataSource.
		/// </summary>
		public string DataSource
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._DataSource);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._DataSource);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.DataSource.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the IsEnabled.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				var propEventParams = new PropertyEventData<bool>(this._IsEnabled);
				return propEventParams.Value;
			}
			set
			{
				var propEventParams = new PropertyChangeEventData<bool>(value, this._IsEnabled);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.IsEnabled.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the IsLoaded.
		/// </summary>
		public bool IsLoaded
		{
			get
			{
				var propEventParams = new PropertyEventData<bool>(this._IsLoaded);
				return propEventParams.Value;
			}
			set
			{
				var propEventParams = new PropertyChangeEventData<bool>(value, this._IsLoaded);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.IsLoaded.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		public string Name
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._Name);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._Name);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.Name.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the Password.
		/// </summary>
		public string Password
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._Password);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._Password);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.Password.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the Provider.
		/// </summary>
		public string Provider
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._Provider);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._Provider);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.Provider.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the ServerAddress.
		/// </summary>
		public string ServerAddress
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._ServerAddress);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._ServerAddress);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.ServerAddress.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the ServerConnectionId.
		/// </summary>
		public int? ServerConnectionId
		{
			get
			{
				var propEventParams = new PropertyEventData<int?>(this._ServerConnectionId);
				return propEventParams.Value;
			}
			// Internal, so only code in this assembly can assign the identifier through this
			// property. The value passes GetValidInt32 with two null arguments before the change
			// event is built.
			internal set
			{
				value = ValidationManager.GetValidInt32(value, null, null);
				var propEventParams = new PropertyChangeEventData<int?>(value, this._ServerConnectionId);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.ServerConnectionId.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the ServerRemoteAddress.
		/// </summary>
		public string ServerRemoteAddress
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._ServerRemoteAddress);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._ServerRemoteAddress);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.ServerRemoteAddress.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the TokenType.
		/// </summary>
		public string TokenType
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._TokenType);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._TokenType);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.TokenType.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the UserConfigurationId.
		/// </summary>
		public int UserConfigurationId
		{
			get
			{
				var propEventParams = new PropertyEventData<int>(this._UserConfigurationId);
				return propEventParams.Value;
			}
			// Internal like ServerConnectionId, but no validation call is made for this int.
			internal set
			{
				var propEventParams = new PropertyChangeEventData<int>(value, this._UserConfigurationId);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.UserConfigurationId.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets or sets the UserId.
		/// </summary>
		public string UserId
		{
			get
			{
				var propEventParams = new PropertyEventData<string>(this._UserId);
				return propEventParams.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false, null);
				var propEventParams = new PropertyChangeEventData<string>(value, this._UserId);
				if (!propEventParams.Cancel)
					LoadInstanceField(ServerConnectionField.UserId.ToString(), propEventParams.Value, true, true, true);
			}
		}

		/// <summary>
		/// Gets the UserConfiguration that holds the connection.
		/// </summary>
		public UserConfiguration UserConfiguration { get { return this._UserConfiguration; } internal set { LoadInstanceField("UserConfiguration", value, true, true, true); } }

		/// <summary>
		/// Computed by the manager on every read; the entity caches nothing. All three overrides
		/// throw NullReferenceException if SystemContextConfig.Current or its EntityFacade is null.
		/// </summary>
		protected override string DataRowStorageKey { get { return SystemContextConfig.Current.EntityFacade.ServerConnectionManager.GetKey(this); } }
		public override bool DataRowIsBusy { get { return SystemContextConfig.Current.EntityFacade.ServerConnectionManager.DataRowIsBusy(this); } }
		public override bool DataRowStateIsDirty { get { return SystemContextConfig.Current.EntityFacade.ServerConnectionManager.DataRowStateIsDirty(this); } }

		#endregion
		#region Constructors

		/// <summary>
		/// Leaves the row state to the base class default. The other constructor passes an explicit
		/// state, which may be null.
		/// </summary>
		public ServerConnection()
		{
		}

		public ServerConnection(DataRowState? dataRowState) : base(dataRowState)
		{
		}

		#endregion
		#region Methods

		/// <summary>
		/// Gets the server manager of the connection, or null while none is loaded for it.
		/// </summary>
		public static ServerManager GetServerManager(int? serverConnectionId)
		{
			// Returns null instead of throwing while no server managers list exists.
			if (SystemContext.Current.ServerManagers == null)
				return null;
			// Returns the first manager whose ServerConnectionId equals the argument. If several
			// match, the later ones are never returned.
			return SystemContext.Current.ServerManagers.FirstOrDefault(o => o.ServerConnectionId == serverConnectionId);
		}

		/// <summary>
		/// Gets the connection of the current user configuration, or null.
		/// </summary>
		public static ServerConnection GetServerConnection(int serverConnectionId)
		{
			// Null is returned both when no user configuration is loaded and when the
			// configuration has no connection list.
			if (SystemContext.Current.UserConfiguration == null || SystemContext.Current.UserConfiguration.ServerConnections == null)
				return null;
			// Only the current user configuration's connections are searched, so a connection held
			// by another configuration yields null.
			return SystemContext.Current.UserConfiguration.ServerConnections.FirstOrDefault(o => o.ServerConnectionId == serverConnectionId);
		}

		/// <summary>
		/// The single route every public setter takes. The instance and all arguments go unchanged
		/// to the ServerConnectionManager, which decides how the field is stored.
		/// </summary>
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.ServerConnectionManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}

		/// <summary>
		/// The explicit members give the data layer raw field access, without normalisation, change
		/// events or dirty tracking.
		/// </summary>
		string IServerConnection.AccessToken { get { return this._AccessToken; } set { this._AccessToken = value; } }
		/// <summary>
		/// Like every explicit member here, assigns the field directly. The normalisation, the
		/// Cancel check and the LoadInstanceField call of the public setter are all bypassed.
		/// </summary>
		string IServerConnection.AuthorizationServer { get { return this._AuthorizationServer; } set { this._AuthorizationServer = value; } }
		global::Zendenia.AuthorizationManager.Data.ConnectionType IServerConnection.ConnectionTypeId { get { return this._ConnectionTypeId; } set { this._ConnectionTypeId = value; } }
		string IServerConnection.DataSource { get { return this._DataSource; } set { this._DataSource = value; } }
		bool IServerConnection.IsEnabled { get { return this._IsEnabled; } set { this._IsEnabled = value; } }
		bool IServerConnection.IsLoaded { get { return this._IsLoaded; } set { this._IsLoaded = value; } }
		string IServerConnection.Name { get { return this._Name; } set { this._Name = value; } }
		string IServerConnection.Password { get { return this._Password; } set { this._Password = value; } }
		string IServerConnection.Provider { get { return this._Provider; } set { this._Provider = value; } }
		string IServerConnection.ServerAddress { get { return this._ServerAddress; } set { this._ServerAddress = value; } }
		/// <summary>
		/// Through a cast to IServerConnection, code outside the assembly can set the identifier as
		/// well, unlike with the internal public setter.
		/// </summary>
		int? IServerConnection.ServerConnectionId { get { return this._ServerConnectionId; } set { this._ServerConnectionId = value; } }
		string IServerConnection.ServerRemoteAddress { get { return this._ServerRemoteAddress; } set { this._ServerRemoteAddress = value; } }
		string IServerConnection.TokenType { get { return this._TokenType; } set { this._TokenType = value; } }
		int IServerConnection.UserConfigurationId { get { return this._UserConfigurationId; } set { this._UserConfigurationId = value; } }
		string IServerConnection.UserId { get { return this._UserId; } set { this._UserId = value; } }
		IUserConfiguration IServerConnection.UserConfiguration
		{
			get { return this._UserConfiguration; }
			set
			{
				// Called while the field still holds the old value, so the base class receives
				// both the old and the new configuration.
				base.UpdateChildProperty(this._UserConfiguration, value);
				// The as cast turns an IUserConfiguration that is not a UserConfiguration into
				// null. The field is then cleared rather than an exception being thrown.
				this._UserConfiguration = value as UserConfiguration;
			}
		}

		#endregion
	}
}
