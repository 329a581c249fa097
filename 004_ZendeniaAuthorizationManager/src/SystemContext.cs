using System;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Configuration;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Model;
using Zendenia.AuthorizationManager.Net.Services.V1;
using Zendenia.AuthorizationManager.Net.Services.V1.Model;

namespace Zendenia.AuthorizationManager
{
	/// <summary>
	/// Process-wide entry point for the configuration, the data portal strategies, the data portals,
	/// the entity facades and caches of the web service's entities, the token strategy and the user
	/// configuration.
	/// </summary>
	public class SystemContext : ISystemContext
	{
		#region Properties

		public static SystemContext Current { get { return _Current.Value; } }

		public IConfigurationContext ConfigurationContext { get { return _ConfigurationContext.Value; } }
		/// <summary>
		/// Gets the strategy that chooses per call between the local and the remote data portal and
		/// gives each its storage manager or HTTP client: the facade's while it holds a server
		/// connection, else the one that routes by the process type and the connection type.
		/// </summary>
		public Zendenia.Business.IDataPortalStrategy DataPortalStrategy
		{
			get { return this.DataPortalStrategyFacade.GetServerConnection(null, null) != null ? this.DataPortalStrategyFacade : _DataPortalStrategy.Value; }
		}
		/// <summary>
		/// Gets the framework's data portal strategy, whose connections a host adds
		/// (AddWebServiceConnection, AddSqlServerConnection) and whose master connection is set for
		/// one check; a web service connection sends the header of the AuthenticationStrategy.
		/// </summary>
		public Zendenia.DataPortal.DataPortalStrategy DataPortalStrategyFacade { get; private set; }
		/// <summary>
		/// Gets the token strategy of the process, registered with the framework's
		/// AuthenticationStrategyManager, so the log-on dialog keeps its token here.
		/// </summary>
		public Security.AuthenticationStrategy AuthenticationStrategy { get; private set; }
		public Net.Services.V1.Model.DataPortal DataPortal { get { return _DataPortal.Value; } }
		public IDataPortalFactory LocalDataPortalFactory { get { return _LocalDataPortalFactory.Value; } }
		public IDataPortalFactory RemoteDataPortalFactory { get { return _RemoteDataPortalFactory.Value; } }
		public EntityCache EntityCache { get { return _EntityCache.Value; } }
		public EntityFacade EntityFacade { get { return _EntityFacade.Value; } }
		public Net.Services.V1.ConfigModel.EntityCache ConfigEntityCache { get { return _ConfigEntityCache.Value; } }
		public Net.Services.V1.ConfigModel.EntityFacade ConfigEntityFacade { get { return _ConfigEntityFacade.Value; } }
		/// <summary>
		/// Gets or sets the user configuration, whose server connections the client process reaches;
		/// null before one is loaded, never null once set.
		/// </summary>
		public UserConfiguration UserConfiguration
		{
			get { return _UserConfiguration; }
			set { _UserConfiguration = GetValidConfiguration(value); }
		}
		/// <summary>
		/// Gets or sets the stored version; blank is kept as "1.0".
		/// </summary>
		public string Version
		{
			get { return _Version; }
			set { _Version = GetValidVersion(value); }
		}
		/// <summary>
		/// Gets or sets the content of the current principal: its resource items and user item.
		/// </summary>
		public Zendenia.Security.ServerContent ServerContent { get; set; }

		#endregion
		#region Public Methods

		/// <summary>
		/// Loads the user configuration from the file of ConfigFilePath; a missing, unreadable or
		/// damaged file gives the default configuration.
		/// </summary>
		public async Task<UserConfiguration> LoadUserConfigurationAsync()
		{
			string contents = null;
			try
			{
				if (await Zendenia.SystemContext.Current.LocalStorageManager.FileExistsAsync(ParameterManager.ConfigFilePath).ConfigureAwait(false))
					contents = await Zendenia.SystemContext.Current.LocalStorageManager.ReadAllTextAsync(ParameterManager.ConfigFilePath).ConfigureAwait(false);
			}
			catch (Exception)
			{
				contents = null;
			}
			return this.LoadUserConfiguration(contents);
		}
		public UserConfiguration LoadUserConfiguration(string content)
		{
			UserConfiguration item = null;
			try
			{
				if (!string.IsNullOrWhiteSpace(content))
					item = Zendenia.SystemContext.Current.Serializer.Deserialize<UserConfiguration>(content);
			}
			catch
			{
				item = null;
			}
			return this.LoadUserConfiguration(item);
		}
		/// <summary>
		/// Makes the configuration, with its defaults filled in, the current one; none of its
		/// connections counts as loaded yet.
		/// </summary>
		public UserConfiguration LoadUserConfiguration(UserConfiguration configuration)
		{
			configuration = GetValidConfiguration(configuration);
			foreach (var item in configuration.ServerConnections)
			{
				item.IsLoaded = false;
			}
			this.UserConfiguration = configuration;
			return this.UserConfiguration;
		}
		/// <summary>
		/// Writes the configuration to the file of ConfigFilePath and makes it the current one; its
		/// connections keep their ids, one without an id gets the next free one.
		/// </summary>
		public async Task<UserConfiguration> SaveUserConfigurationAsync(UserConfiguration configuration)
		{
			configuration = GetValidConfiguration(configuration);
			var lastId = configuration.ServerConnections.Max(o => o.ServerConnectionId) ?? 0;
			for (int i = 0, count = configuration.ServerConnections.Count; i < count; i++)
			{
				if (!configuration.ServerConnections[i].ServerConnectionId.HasValue)
					configuration.ServerConnections[i].ServerConnectionId = ++lastId;
				configuration.ServerConnections[i].UserConfigurationId = configuration.UserConfigurationId.Value;
			}
			var contents = Zendenia.SystemContext.Current.Serializer.Serialize(configuration);
			await Zendenia.SystemContext.Current.LocalStorageManager.WriteAllTextAsync(ParameterManager.ConfigFilePath, contents).ConfigureAwait(false);
			this.UserConfiguration = configuration;
			return this.UserConfiguration;
		}
		/// <summary>
		/// Loads the version from the file of VersionFilePath; "1.0" without one.
		/// </summary>
		public async Task<string> LoadVersionAsync()
		{
			string contents = null;
			try
			{
				if (await Zendenia.SystemContext.Current.LocalStorageManager.FileExistsAsync(ParameterManager.VersionFilePath).ConfigureAwait(false))
					contents = await Zendenia.SystemContext.Current.LocalStorageManager.ReadAllTextAsync(ParameterManager.VersionFilePath).ConfigureAwait(false);
			}
			catch (Exception)
			{
				contents = null;
			}
			this.Version = contents;
			return this.Version;
		}
		public async Task<string> SaveVersionAsync(string version)
		{
			version = GetValidVersion(version);
			await Zendenia.SystemContext.Current.LocalStorageManager.WriteAllTextAsync(ParameterManager.VersionFilePath, version).ConfigureAwait(false);
			this.Version = version;
			return this.Version;
		}
		/// <summary>
		/// Loads the content of the current principal unless it is loaded and no refresh is asked.
		/// </summary>
		public async Task LoadServerContentAsync(bool refresh)
		{
			if (this.ServerContent == null || refresh)
				this.ServerContent = await Zendenia.Security.SecurityManager.GetServerContentAsync(Zendenia.SystemContext.Current.PrincipalManager.CurrentPrincipal?.Identity, true, true).ConfigureAwait(false);
		}

		/// <summary>
		/// Adds a web service connection to the facade; it sends the header of the
		/// AuthenticationStrategy.
		/// </summary>
		public void AddWebServiceConnection(string address, string name)
		{
			this.DataPortalStrategyFacade.ServerConnections.AddWebServiceConnection(address, null, name, name);
		}
		/// <summary>
		/// Adds a SQL Server connection to the facade, on the storage of the configuration's factory.
		/// </summary>
		public void AddSqlServerConnection(string connectionString, string name)
		{
			this.DataPortalStrategyFacade.ServerConnections.AddSqlServerConnection(this.ConfigurationContext.DefaultStorageManagerFactory, null, connectionString, "Zendenia.AuthorizationManager.Data.Entity", name, name);
		}
		/// <summary>
		/// Gives the facade's form of a configured connection: a remote one calls the web service
		/// with the connection's token (the AuthenticationStrategy's without one), any other runs
		/// on the storage of its connection string.
		/// </summary>
		public Zendenia.DataPortal.ServerConnection GetServerConnection(IServerConnection value)
		{
			if (value == null)
				return null;
			if (value.ConnectionTypeId == ConnectionType.Remote)
			{
				var authenticationStrategy = string.IsNullOrWhiteSpace(value.AccessToken) ? null : new Zendenia.Security.AuthenticationStrategyBase(false) { CurrentAuthenticationHeader = new Zendenia.Net.AuthenticationHeader { Scheme = value.TokenType, Parameter = value.AccessToken } };
				return Zendenia.DataPortal.ServerConnectionManager.GetWebServiceConnection(value.ServerRemoteAddress, value.Name, value.Name, authenticationStrategy);
			}
			return new Zendenia.DataPortal.ServerConnection { Key = value.Name, Description = value.Name, ConnectionString = ConnectionTypeManager.GetServerConnectionString(value), StorageManagerFactory = this.ConfigurationContext.DefaultStorageManagerFactory };
		}
		/// <summary>
		/// Obtains a token from the authorization server with the given credentials, then makes the
		/// web service the only connection.
		/// </summary>
		public async Task InitializeWebServiceAsync(string serviceAddress, string authorizationServer, string userName, string userPassword)
		{
			var serverConnection = new ServerConnection { ConnectionTypeId = ConnectionType.Remote, AuthorizationServer = authorizationServer, UserId = userName, Password = userPassword };
			await this.ConfigEntityFacade.ServerConnectionManager.LoadTokenAsync(serverConnection).ConfigureAwait(false);
			this.InitializeWebService(serviceAddress, serverConnection.TokenType, serverConnection.AccessToken);
		}
		/// <summary>
		/// Makes the web service the only connection, with a token that is already known.
		/// </summary>
		public void InitializeWebService(string serviceAddress, string tokenType, string accessToken)
		{
			this.DataPortalStrategyFacade.ServerConnections.Clear();
			this.AddWebServiceConnection(serviceAddress, null);
			this.AuthenticationStrategy.CurrentAuthenticationHeader = string.IsNullOrWhiteSpace(accessToken) ? null : new Zendenia.Net.AuthenticationHeader { Scheme = tokenType, Parameter = accessToken };
		}
		/// <summary>
		/// Makes the SQL Server database the only connection.
		/// </summary>
		public void InitializeSqlServer(string connectionString)
		{
			this.DataPortalStrategyFacade.ServerConnections.Clear();
			this.AddSqlServerConnection(connectionString, null);
		}
		/// <summary>
		/// Gets the portal with the managers typed by the entity interfaces of a data portal, over its
		/// resource factory or over the given one.
		/// </summary>
		public GenericDataPortal GetGenericDataPortal(DataPortalBase dataPortal)
		{
			return dataPortal.GenericDataPortal;
		}
		public GenericDataPortal GetGenericDataPortal(DataPortalBase dataPortal, Zendenia.Data.IResourceFactory resourceFactory)
		{
			return new GenericDataPortal(resourceFactory, dataPortal.LocalDataPortalFactory, dataPortal.RemoteDataPortalFactory);
		}

		#endregion
		#region Private Methods

		/// <summary>
		/// Fills in the defaults on the given instance: null gives a configuration that starts on
		/// the scopes page; then id 1, the name "Default" and an empty connection list.
		/// </summary>
		private static UserConfiguration GetValidConfiguration(UserConfiguration item)
		{
			if (item == null)
				item = new UserConfiguration { StartPageId = PageType.Security };
			if (!item.UserConfigurationId.HasValue)
				item.UserConfigurationId = 1;
			if (string.IsNullOrWhiteSpace(item.Name))
				item.Name = "Default";
			if (item.ServerConnections == null)
				item.ServerConnections = new ServerConnectionCollection();
			return item;
		}
		private static string GetValidVersion(string version)
		{
			if (string.IsNullOrWhiteSpace(version))
				return "1.0";
			return version;
		}

		#endregion
		#region Fields

		private static readonly Lazy<SystemContext> _Current = new Lazy<SystemContext>(() => new SystemContext());

		private UserConfiguration _UserConfiguration;
		private string _Version;
		private Lazy<IConfigurationContext> _ConfigurationContext = new Lazy<IConfigurationContext>(() => new ConfigurationContext());
		private Lazy<Zendenia.Business.IDataPortalStrategy> _DataPortalStrategy = new Lazy<Zendenia.Business.IDataPortalStrategy>(() => new DataPortalStrategy());
		private Lazy<Net.Services.V1.Model.DataPortal> _DataPortal = new Lazy<Net.Services.V1.Model.DataPortal>();
		private Lazy<IDataPortalFactory> _LocalDataPortalFactory = new Lazy<IDataPortalFactory>(() => new Model.Local.DataPortalFactory());
		private Lazy<IDataPortalFactory> _RemoteDataPortalFactory = new Lazy<IDataPortalFactory>(() => new Model.Remote.DataPortalFactory());
		private Lazy<EntityCache> _EntityCache = new Lazy<EntityCache>();
		private Lazy<EntityFacade> _EntityFacade = new Lazy<EntityFacade>();
		private Lazy<Net.Services.V1.ConfigModel.EntityCache> _ConfigEntityCache = new Lazy<Net.Services.V1.ConfigModel.EntityCache>();
		private Lazy<Net.Services.V1.ConfigModel.EntityFacade> _ConfigEntityFacade = new Lazy<Net.Services.V1.ConfigModel.EntityFacade>();

		#endregion
		#region Constructors

		/// <summary>
		/// Creates the token strategy and registers it with the framework and with the facade.
		/// </summary>
		private SystemContext()
		{
			this.AuthenticationStrategy = new Security.AuthenticationStrategy();
			Zendenia.SystemContext.Current.AuthenticationStrategyManager = new Zendenia.Security.AuthenticationStrategyManager(this.AuthenticationStrategy);
			this.DataPortalStrategyFacade = new Zendenia.DataPortal.DataPortalStrategy { MasterAuthenticationStrategy = this.AuthenticationStrategy };
		}

		#endregion
	}
}
