/*
 * Resolves a ServerConnection for a call and derives from it whether to run locally, a transaction
 * scope, a storage manager, an HTTP client, a readable description and authentication headers.
 * Most operations come in three overloads: a string context or an IDataPortalContext is resolved
 * through GetServerConnection, and the result is passed to the ServerConnection overload, which
 * does the work. Resolution tries ServerConnectionProvider first, then MasterServerConnection,
 * then the first entry of ServerConnections. Authentication uses the connection's own strategy or
 * falls back to MasterAuthenticationStrategy, and GetResultAsync uses it to refresh the header and
 * retry once after a 401 response.
 */
using Zendenia.Business;
using System;
using Zendenia.Security;
using System.Threading.Tasks;
using Zendenia.Net;
using System.Linq;
using Zendenia.Data;
using Zendenia.Serialization;

namespace Zendenia.DataPortal
{
	public class DataPortalStrategy : IDataPortalStrategy, IRemoteDataPortalStrategy, ILocalDataPortalStrategy
	{
		// Properties
		public ServerConnection MasterServerConnection { get; set; }
		/// <summary>
		/// Fallback used by GetAuthenticationStrategy when the resolved connection has no strategy
		/// of its own, or when no connection resolves.
		/// </summary>
		public IAuthenticationStrategy MasterAuthenticationStrategy { get; set; }
		/// <summary>
		/// Consulted first by GetServerConnection; a null result from it falls through to the other
		/// sources rather than ending resolution.
		/// </summary>
		public IServerConnectionProvider ServerConnectionProvider { get; set; }
		/// <summary>
		/// Backed by a Lazy, so the collection is created empty on first access and is the last
		/// source GetServerConnection tries.
		/// </summary>
		public ServerConnectionCollection ServerConnections { get { return _ServerConnections.Value; } }

		// IDataPortalStrategy
		public bool RunLocal(string context)
		{
			var serverConnection = GetServerConnection(null, context);
			return RunLocal(serverConnection);
		}
		public bool RunLocal(IDataPortalContext dataPortalContext)
		{
			var serverConnection = GetServerConnection(dataPortalContext, null);
			return RunLocal(serverConnection);
		}
		public bool RunLocal(ServerConnection serverConnection)
		{
			// Unlike the other ServerConnection overloads, this one throws instead of returning a
			// default when provider, master connection and collection all yield nothing.
			if (serverConnection == null)
				throw new ArgumentNullException("serverConnection");
			return serverConnection.RunLocal;
		}

		public Data.ITransactionScope GetTransactionScope(string context)
		{
			var serverConnection = GetServerConnection(null, context);
			return GetTransactionScope(serverConnection);
		}
		public Data.ITransactionScope GetTransactionScope(IDataPortalContext dataPortalContext)
		{
			var serverConnection = GetServerConnection(dataPortalContext, null);
			return GetTransactionScope(serverConnection);
		}
		public Data.ITransactionScope GetTransactionScope(ServerConnection serverConnection)
		{
			// A null connection or a connection without a factory yields null, so callers must
			// cope with running without a transaction scope.
			if (serverConnection?.TransactionScopeFactory == null)
				return null;
			// Connection-specific settings take precedence over the factory's own default scope.
			if (serverConnection.TransactionSettings != null)
				return serverConnection.TransactionScopeFactory.GetTransactionScope(serverConnection.TransactionSettings);
			return serverConnection.TransactionScopeFactory.GetTransactionScope();
		}

		public Data.IStorageManager GetStorageManager(string context)
		{
			var serverConnection = GetServerConnection(null, context);
			return GetStorageManager(serverConnection);
		}
		public Data.IStorageManager GetStorageManager(IDataPortalContext dataPortalContext)
		{
			var serverConnection = GetServerConnection(dataPortalContext, null);
			return GetStorageManager(serverConnection);
		}
		public Data.IStorageManager GetStorageManager(ServerConnection serverConnection)
		{
			// The storage manager is built from the connection string, and a missing connection or
			// factory gives null.
			if (serverConnection?.StorageManagerFactory == null)
				return null;
			return serverConnection.StorageManagerFactory.GetStorageManager(serverConnection.ConnectionString);
		}

		public string GetWebAddress(IDataPortalContext dataPortalContext, string path, string context)
		{
			// Resolution here uses only the context string.
			var serverConnection = GetServerConnection(null, context);
			return GetWebAddress(serverConnection, path);
		}
		public string GetWebAddress(IDataPortalContext dataPortalContext, string path)
		{
			var serverConnection = GetServerConnection(dataPortalContext, null);
			return GetWebAddress(serverConnection, path);
		}
		public string GetWebAddress(ServerConnection serverConnection, string path)
		{
			// The path is returned unchanged and the connection is not consulted.
			return path;
		}

		public IHttpClient GetHttpClient(string context)
		{
			var serverConnection = GetServerConnection(null, context);
			return GetHttpClient(serverConnection);
		}
		public IHttpClient GetHttpClient(IDataPortalContext dataPortalContext)
		{
			var serverConnection = GetServerConnection(dataPortalContext, null);
			return GetHttpClient(serverConnection);
		}
		public IHttpClient GetHttpClient(ServerConnection serverConnection)
		{
			if (serverConnection?.HttpClientFactory == null)
				return null;
			// BaseAddress is trimmed of slashes at both ends and given exactly one trailing slash,
			// so "host/api//" becomes "host/api/". The header is the strategy's current one and
			// may be null.
			var settings = new Net.HttpClientSettings
			{
				AuthenticationHeader = GetCurrentAuthenticationHeader(serverConnection),
				BaseAddress = serverConnection.RemoteAddress.Trim(new char[] { '/' }) + "/",
			};
			return serverConnection.HttpClientFactory.GetHttpClient(settings);
		}

		public async Task<HttpResponse> GetResultAsync(IDataPortalContext dataPortalContext, IHttpClient client, string webAddress, string content)
		{
			var serverConnection = GetServerConnection(dataPortalContext, null);
			return await GetResultAsync(serverConnection, client, webAddress, content).ConfigureAwait(false);
		}
		public async Task<HttpResponse> GetResultAsync(ServerConnection serverConnection, IHttpClient client, string webAddress, string content)
		{
			var authenticationStrategy = GetAuthenticationStrategy(serverConnection);
			return await GetResultAsync(authenticationStrategy, client, webAddress, content).ConfigureAwait(false);
		}
		public async Task<HttpResponse> GetResultAsync(IAuthenticationStrategy authenticationStrategy, IHttpClient client, string webAddress, string content)
		{
			HttpResponse r;
			// Any non-null content, even an empty string, is sent as POST, while null content
			// means GET.
			if (content != null)
				r = await client.PostAsync(webAddress, content).ConfigureAwait(false);
			else
				r = await client.GetAsync(webAddress).ConfigureAwait(false);

			// Only a 401 triggers a refresh, and at most one retry follows; any other status,
			// including a second 401, is returned as received. When the refresh fails, the
			// client's header is overwritten with null and the first 401 response is returned.
			if (r.StatusCode == System.Net.HttpStatusCode.Unauthorized)
			{
				// Set the authentication header from the result of the refresh token call
				client.AuthenticationHeader = await GetNewAuthenticationHeaderAsync(authenticationStrategy).ConfigureAwait(false);

				// Resend the request if there is an authentication header
				if (client.AuthenticationHeader != null)
				{
					if (content != null)
						r = await client.PostAsync(webAddress, content).ConfigureAwait(false);
					else
						r = await client.GetAsync(webAddress).ConfigureAwait(false);
				}
			}
			return r;
		}

		// public
		public ServerConnection GetServerConnection(IDataPortalContext dataPortalContext, string context)
		{
			// Order matters here, because the provider can override per call, the master
			// connection is the fixed default, and the collection's first entry is the final
			// fallback, which is null when the collection is empty.
			if (ServerConnectionProvider != null)
			{
				var serverConnection = ServerConnectionProvider.GetServerConnection(this, dataPortalContext, context);
				if (serverConnection != null)
					return serverConnection;
			}
			if (MasterServerConnection != null)
				return MasterServerConnection;
			return ServerConnections.FirstOrDefault();
		}
		public IAuthenticationStrategy GetAuthenticationStrategy(ServerConnection serverConnection)
		{
			if (serverConnection?.AuthenticationStrategy != null)
				return serverConnection.AuthenticationStrategy;
			return MasterAuthenticationStrategy;
		}
		public string GetConnectionDescription(string context)
		{
			var serverConnection = GetServerConnection(null, context);
			return GetConnectionDescription(serverConnection);
		}
		public string GetConnectionDescription(IDataPortalContext dataPortalContext)
		{
			var serverConnection = GetServerConnection(dataPortalContext, null);
			return GetConnectionDescription(serverConnection);
		}
		public string GetConnectionDescription(ServerConnection serverConnection)
		{
			// An explicit Description wins; otherwise a description is derived from the connection
			// type.
			if (serverConnection == null)
				return null;
			// Use the description if it has been set
			if (!string.IsNullOrWhiteSpace(serverConnection.Description))
				return serverConnection.Description;
			// Generate a description
			switch (serverConnection.ConnectionTypeId)
			{
				// File and SQLite connections are described by their raw connection string.
				case ConnectionType.FileStorage:
					return serverConnection.ConnectionString;
				case ConnectionType.LocalSqlite:
					return serverConnection.ConnectionString;
				case ConnectionType.NetworkSqlServer:
					if (string.IsNullOrWhiteSpace(serverConnection.ConnectionString))
						return string.Empty;
					string dataSource = "";
					string initialCatalog = "";
					// Example: "Server=srv;Database=db" gives "srv/db", only "Database=db" gives
					// "db", and only "Server=srv" gives "srv". Keys match by prefix and
					// case-insensitively, and a later segment overwrites an earlier one.
					foreach (var x1 in serverConnection.ConnectionString.Split(";", StringSplitOptions.RemoveEmptyEntries))
					{
						string x2;
						// Substring(28) drops the 27-character key and one character more, such as
						// an opening quote, which leaves the inner key=value pair.
						if (x1.IndexOf("provider connection string=", StringComparison.OrdinalIgnoreCase) >= 0)
							x2 = x1.Substring(28);
						else
							x2 = x1;
						// Only x3[1] is taken, so a value that itself contains '=' is cut at its
						// first '='.
						var x3 = x2.Split("=");
						if (x3[0].StartsWith("data source", StringComparison.OrdinalIgnoreCase))
							dataSource = x3[1];
						else if (x3[0].StartsWith("server", StringComparison.OrdinalIgnoreCase))
							dataSource = x3[1];
						else if (x3[0].StartsWith("initial catalog", StringComparison.OrdinalIgnoreCase))
							initialCatalog = x3[1];
						else if (x3[0].StartsWith("database", StringComparison.OrdinalIgnoreCase))
							initialCatalog = x3[1];
					}
					var s = dataSource;
					// The slash is added only when both parts are present, so neither end of the
					// result has a stray separator.
					if (!string.IsNullOrWhiteSpace(initialCatalog))
					{
						if (!string.IsNullOrWhiteSpace(dataSource))
							s = s + '/';
						s = s + initialCatalog;
					}
					return s;
				// Remote connections are described by their address.
				case ConnectionType.RemoteAccess:
					return serverConnection.RemoteAddress;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Returns null when neither the connection nor the master strategy supplies a strategy.
		/// </summary>
		public AuthenticationHeader GetCurrentAuthenticationHeader(ServerConnection serverConnection)
		{
			var authenticationStrategy = GetAuthenticationStrategy(serverConnection);
			if (authenticationStrategy != null)
				return authenticationStrategy.CurrentAuthenticationHeader;
			return null;
		}
		public async Task<AuthenticationHeader> GetNewAuthenticationHeaderAsync(ServerConnection serverConnection)
		{
			var authenticationStrategy = GetAuthenticationStrategy(serverConnection);
			return await GetNewAuthenticationHeaderAsync(authenticationStrategy).ConfigureAwait(false);
		}
		public async Task<AuthenticationHeader> GetNewAuthenticationHeaderAsync(IAuthenticationStrategy authenticationStrategy)
		{
			if (authenticationStrategy != null)
			{
				// The header is returned only when the refresh reports success; otherwise null
				// signals GetResultAsync not to retry.
				if (await authenticationStrategy.NewAuthenticationHeaderFromRefreshTokenAsync().ConfigureAwait(false))
					return authenticationStrategy.CurrentAuthenticationHeader;
			}
			return null;
		}

		// Fields
		private Lazy<ServerConnectionCollection> _ServerConnections = new Lazy<ServerConnectionCollection>();
	}
}
