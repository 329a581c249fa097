using Zendenia.Serialization;

namespace Zendenia.LogManager.Configuration
{
	/// <summary>
	/// Defines a scope for a specific configuration.
	/// </summary>
	public class ConfigurationContext : IConfigurationContext
	{
		#region Constructors
		#endregion

		#region IConfigurationContext Members
		private Net.Services.V1.ServerConnection _WorkerServerConnection;
		/// <summary>
		/// Gets or sets a worker server connection.
		/// </summary>
		public Net.Services.V1.ServerConnection WorkerServerConnection
		{
			get { return _WorkerServerConnection; }
			set { _WorkerServerConnection = value; }
		}

		private Net.Services.V1.ServerConnection _MasterServerConnection;
		/// <summary>
		/// Gets or sets a master server connection.
		/// </summary>
		public Net.Services.V1.ServerConnection MasterServerConnection
		{
			get { return _MasterServerConnection; }
			set { _MasterServerConnection = value; }
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Resolves the data portal mode from the chosen server connection. A master connection
		/// wins over the process type; a client uses the connection from the context parameters and
		/// a worker uses the worker connection. Any other process type forces local mode before any
		/// connection is checked.
		/// </summary>
		private void OnRunLocal(Zendenia.Business.IDataPortalContext context, ref Zendenia.Business.DataPortalMode dataPortalMode)
		{
			Net.Services.V1.ServerConnection serverConnection = null;

			if (this.MasterServerConnection != null)
			{
				serverConnection = this.MasterServerConnection;
			}
			else
			{
				switch (ParameterManager.ProcessType)
				{
					case Data.ProcessType.Client:
						{
							serverConnection = ParameterManager.GetServerConnection(context);
							break;
						}
					case Data.ProcessType.Worker:
						{
							serverConnection = this.WorkerServerConnection;
							break;
						}
					default:
						{
							dataPortalMode = Zendenia.Business.DataPortalMode.Local;
							return;
						}
				}
			}

			// A client or worker with no resolvable connection is an error here, not a fallback to
			// local mode.
			if (serverConnection == null)
				throw new System.ArgumentException("Invalid Server");

			// Only a remote access connection runs remotely; every other connection type talks to
			// its database directly, so it runs locally.
			switch (serverConnection.ConnectionTypeId)
			{
				case Data.ConnectionType.RemoteAccess:
					{
						dataPortalMode = Zendenia.Business.DataPortalMode.RemoteAccess;
						return;
					}
				default:
					{
						dataPortalMode = Zendenia.Business.DataPortalMode.Local;
						break;
					}
			}
		}
		/// <summary>
		/// Only a master connection or a client process overrides the value passed in; a worker or
		/// any other process keeps the default connection string unchanged.
		/// </summary>
		private void OnGetNameOrConnectionString(string modelName, Zendenia.Business.IDataPortalContext context, ref string nameOrConnectionString)
		{
			if (this.MasterServerConnection != null)
			{
				nameOrConnectionString = GetConnectionStringResolved(this.MasterServerConnection);
			}
			else
			{
				switch (ParameterManager.ProcessType)
				{
					case Data.ProcessType.Client:
						{
							var serverConnection = ParameterManager.GetServerConnection(context);

							if (serverConnection == null)
								throw new System.ArgumentException("Invalid Server");

							nameOrConnectionString = GetConnectionStringResolved(serverConnection);
							break;
						}
				}
			}
		}
		/// <summary>
		/// Leaves item untouched for process types other than client or worker when no master
		/// connection is set, so GetHttpClient falls back to the default settings.
		/// </summary>
		private void OnGetHttpClient(Zendenia.Business.IDataPortalContext context, ref Zendenia.Net.IHttpClient item)
		{
			Zendenia.Net.HttpClientSettings httpClientSettings;
			Net.Services.V1.ServerConnection serverConnection = null;

			if (this.MasterServerConnection != null)
			{
				serverConnection = this.MasterServerConnection;
			}
			else
			{
				switch (ParameterManager.ProcessType)
				{
					case Data.ProcessType.Client:
						{
							serverConnection = ParameterManager.GetServerConnection(context);
							break;
						}
					case Data.ProcessType.Worker:
						{
							serverConnection = this.WorkerServerConnection;
							break;
						}
					default:
						return;
				}
			}

			if (serverConnection == null)
				throw new System.ArgumentException("Invalid Server");

			httpClientSettings = new Zendenia.Net.HttpClientSettings()
			{
				BaseAddress = serverConnection.ServerAddress.Trim(new char[] { '/' }),
				// A connection without an authorization server has no token, and then no header.
				AuthenticationHeader = string.IsNullOrWhiteSpace(serverConnection.AccessToken) ? null : new Zendenia.Net.AuthenticationHeader()
				{
					Scheme = serverConnection.TokenType,
					Parameter = serverConnection.AccessToken
				}
			};

			item = Zendenia.SystemContext.Current.HttpClientFactory.GetHttpClient(httpClientSettings);
		}

		/// <summary>
		/// Builds an Entity Framework connection string from a server connection. A remote access
		/// connection yields an empty string rather than null, because it has no database of its
		/// own. A missing provider, server address or data source yields null instead.
		/// </summary>
		private static string GetConnectionStringResolved(Data.IServerConnection value)
		{
			if (value == null)
				return null;

			var result = new System.Text.StringBuilder();

			switch (value.ConnectionTypeId)
			{
				case Data.ConnectionType.RemoteAccess:
					{
						break;
					}
				default:
					{
						if (string.IsNullOrWhiteSpace(value.Provider))
							return null;
						if (string.IsNullOrWhiteSpace(value.ServerAddress))
							return null;
						if (string.IsNullOrWhiteSpace(value.DataSource))
							return null;

						// The metadata resources must match the model embedded in the
						// Zendenia.LogManager.Data.Entity assembly; the inner provider string is
						// wrapped in quotes that are closed after the last setting.
						result.Append("metadata=res://Zendenia.LogManager.Data.Entity/Model.Model.csdl|res://Zendenia.LogManager.Data.Entity/Model.Model.ssdl|res://Zendenia.LogManager.Data.Entity/Model.Model.msl;" +
							"provider=" + value.Provider + ";" +
							"provider connection string=\"");

						result.Append("data source=" + value.ServerAddress.ToString(string.Empty) + ";");
						result.Append("initial catalog=" + value.DataSource.ToString(string.Empty) + ";");
						result.Append("persist security info=True;");

						// Without a user id, Windows authentication is used; a user id without a
						// password adds no password setting.
						if (string.IsNullOrWhiteSpace(value.UserId))
						{
							result.Append("Integrated Security=true;");
						}
						else
						{
							result.Append("user id=" + value.UserId.ToString(string.Empty) + ";");

							if (!string.IsNullOrWhiteSpace(value.Password))
								result.Append("password=" + value.Password.ToString(string.Empty) + ";");
						}

						// Multiple active result sets let Entity Framework keep several readers
						// open on one connection.
						result.Append("MultipleActiveResultSets=True;App=EntityFramework;");
						result.Append("\"");
						break;
					}
			}

			return result.ToString();
		}

		#endregion

		#region IConfigurationContext Members
		private string _DefaultNameOrConnectionString;
		/// <summary>
		/// Gets or sets the default name or connection string.
		/// </summary>
		public string DefaultNameOrConnectionString
		{
			get { return _DefaultNameOrConnectionString; }
			set { _DefaultNameOrConnectionString = value; }
		}

		private string _DefaultRootWebAddress;
		/// <summary>
		/// Gets or sets the default root web address.
		/// </summary>
		public string DefaultRootWebAddress
		{
			get { return _DefaultRootWebAddress; }
			set { _DefaultRootWebAddress = value; }
		}

		/// <summary>
		/// Created once per instance on first use, by type name, so the entity assembly is only
		/// loaded when storage is first needed.
		/// </summary>
		private System.Lazy<Data.Model.IStorageManagerFactory> _DefaultStorageManagerFactory = new System.Lazy<Data.Model.IStorageManagerFactory>(GetDefaultStorageManagerFactory);
		/// <summary>
		/// Returns a default storage manager factory.
		/// </summary>
		public virtual Data.Model.IStorageManagerFactory DefaultStorageManagerFactory
		{
			get
			{
				return _DefaultStorageManagerFactory.Value;
			}
		}

		private System.Lazy<Zendenia.Net.HttpClientSettings> _HttpClientSettings = new System.Lazy<Zendenia.Net.HttpClientSettings>(GetHttpClientSettings);
		/// <summary>
		/// Returns HTTP client settings.
		/// </summary>
		public virtual Zendenia.Net.HttpClientSettings HttpClientSettings
		{
			get
			{
				return _HttpClientSettings.Value;
			}
		}

		private System.Lazy<Zendenia.Data.TransactionSettings> _TransactionSettings = new System.Lazy<Zendenia.Data.TransactionSettings>(GetTransactionSettings);
		/// <summary>
		/// Returns transaction scope settings.
		/// </summary>
		public virtual Zendenia.Data.TransactionSettings TransactionSettings
		{
			get
			{
				return _TransactionSettings.Value;
			}
		}

		/// <summary>
		/// Returns an instance of the IHttpClient interface.
		/// </summary>
		/// <param name="context">The data portal context.</param>
		public virtual Zendenia.Net.IHttpClient GetHttpClient(Zendenia.Business.IDataPortalContext context)
		{
			Zendenia.Net.IHttpClient result = null;

			OnGetHttpClient(context, ref result);

			// No server-specific client was produced, so the shared default settings are used
			// instead.
			if (result == null)
				result = Zendenia.SystemContext.Current.HttpClientFactory.GetHttpClient(HttpClientSettings);

			return result;
		}

		/// <summary>
		/// Returns an instance of the IStorageManagerFactory interface.
		/// </summary>
		/// <param name="context">The data portal context.</param>
		public virtual Data.Model.IStorageManagerFactory GetStorageManagerFactory(Zendenia.Business.IDataPortalContext context)
		{
			Data.Model.IStorageManagerFactory result = null;

			// The result is always null at this point, so the default factory is always returned.
			if (result == null)
				result = this.DefaultStorageManagerFactory;

			return result;
		}

		/// <summary>
		/// Gets the name or connection string.
		/// </summary>
		/// <param name="modelName">The name of the model.</param>
		/// <param name="context">The data portal context.</param>
		public virtual string GetNameOrConnectionString(string modelName, Zendenia.Business.IDataPortalContext context)
		{
			// Starts from the default so the hook only needs to replace it when a server
			// connection applies.
			string result = this.DefaultNameOrConnectionString;
			OnGetNameOrConnectionString(modelName, context, ref result);
			return result;
		}

		/// <summary>
		/// Gets a resolved web address.
		/// </summary>
		/// <param name="path">Web path.</param>
		/// <param name="context">The data portal context.</param>
		public virtual string GetWebAddress(string path, Zendenia.Business.IDataPortalContext context)
		{
			// Joins the root address and the path with a "/" separator.
			string result = this.DefaultRootWebAddress.Append(path, "/");
			return result;
		}

		/// <summary>
		/// Returns a value indicating whether to run locally.
		/// </summary>
		/// <param name="context">The data portal context.</param>
		public virtual bool RunLocal(Zendenia.Business.IDataPortalContext context)
		{
			// Starts from the application-wide mode; OnRunLocal may replace it with the
			// server-based mode.
			Zendenia.Business.DataPortalMode dataPortalMode = Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings.DataPortalModeResolved;

			OnRunLocal(context, ref dataPortalMode);

			// Only local mode means running locally; remote access and any other mode return
			// false.
			switch (dataPortalMode)
			{
				case Zendenia.Business.DataPortalMode.Local:
					return true;
			}

			return false;
		}
		#endregion

		#region Object Overrides
		public override string ToString()
		{
			return "ConfigurationContext";
		}
		#endregion

		#region Private Methods
		private static Data.Model.IStorageManagerFactory GetDefaultStorageManagerFactory()
		{
			return Zendenia.SystemContext.Current.CodeManager.CreateInstance<Data.Model.IStorageManagerFactory>(
				new string[] { "Zendenia.LogManager.Data.Entity.Model.StorageManagerFactory,Zendenia.LogManager.Data.Entity" });
		}

		private static Zendenia.Net.HttpClientSettings GetHttpClientSettings()
		{
			var result = new Zendenia.Net.HttpClientSettings();
			return result;
		}

		/// <summary>
		/// The local portal awaits storage inside its transaction scope, so the scope must flow
		/// across awaits. Mono has no such scope (its constructor with async flow is not
		/// implemented, and one without flow breaks when the continuation runs on another
		/// thread), so there the settings are null and the portal runs without a transaction.
		/// </summary>
		private static Zendenia.Data.TransactionSettings GetTransactionSettings()
		{
			if (System.Type.GetType("Mono.Runtime") != null)
				return null;
			var result = new Zendenia.Data.TransactionSettings();
			return result;
		}
		#endregion
	}
}
