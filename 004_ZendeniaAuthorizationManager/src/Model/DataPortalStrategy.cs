/*
 * Implements the framework's data portal strategy for both the remote and the local path. For each
 * call it picks a server connection and derives from it whether to run locally, which storage
 * manager to use and which HTTP client to build. The run-local and HTTP client decisions pick the
 * connection the same way: a configured master connection wins, otherwise a client process reads
 * it from the call's parameters and a worker process uses the configured worker connection. The
 * private On methods fill a ref result, and the public methods fall back to configuration defaults
 * when that result stays null. Shared state is read from SystemContext.Current and
 * ParameterManager.
 */
using Zendenia.AuthorizationManager.Data;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Net;
using System;
using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.Model
{
	public class DataPortalStrategy : Zendenia.Business.IDataPortalStrategy, Zendenia.Business.IRemoteDataPortalStrategy, Zendenia.Business.ILocalDataPortalStrategy
	{

		#region Public Methods

		public Zendenia.Data.ITransactionScope GetTransactionScope(Zendenia.Business.IDataPortalContext dataPortalContext)
		{
			Zendenia.Data.ITransactionScope result = null;
			if (result != null) return result;
			// Returns null when no factory is registered or the configuration gives no transaction
			// settings (on Mono); callers must accept running without a transaction.
			if (Zendenia.SystemContext.Current.TransactionScopeFactory != null && SystemContext.Current.ConfigurationContext.DefaultTransactionSettings != null) return Zendenia.SystemContext.Current.TransactionScopeFactory.GetTransactionScope(SystemContext.Current.ConfigurationContext.DefaultTransactionSettings);
			return null;
		}
		/// <summary>
		/// Uses the connection-specific client when OnGetHttpClient builds one. Otherwise, as in a
		/// process that is neither client nor worker and has no master connection, it builds a
		/// client from the default HTTP settings.
		/// </summary>
		public Zendenia.Net.IHttpClient GetHttpClient(Zendenia.Business.IDataPortalContext dataPortalContext)
		{
			Zendenia.Net.IHttpClient result = null;
			this.OnGetHttpClient(dataPortalContext, ref result);
			if (result == null) result = Zendenia.SystemContext.Current.HttpClientFactory.GetHttpClient(SystemContext.Current.ConfigurationContext.DefaultHttpClientSettings);
			return result;
		}
		/// <summary>
		/// Falls back to the default storage context when OnGetStorageManager leaves the result
		/// null, which happens in any non-client process that has no master connection.
		/// </summary>
		public Zendenia.Data.IStorageManager GetStorageManager(Zendenia.Business.IDataPortalContext dataPortalContext)
		{
			Zendenia.Data.IStorageManager result = null;
			this.OnGetStorageManager(dataPortalContext, ref result);
			if (result == null) result = SystemContext.Current.ConfigurationContext.DefaultStorageManagerFactory.GetStorageManager(SystemContext.Current.ConfigurationContext.DefaultStorageManagerContext);
			return result;
		}
		/// <summary>
		/// The path becomes the web address unchanged, because the base address is set in the HTTP
		/// client settings that OnGetHttpClient builds.
		/// </summary>
		public string GetWebAddress(Zendenia.Business.IDataPortalContext dataPortalContext, string path)
		{
			return path;
		}
		public async Task<Zendenia.Net.HttpResponse> GetResultAsync(Zendenia.Business.IDataPortalContext dataPortalContext, Zendenia.Net.IHttpClient client, string webAddress, string content)
		{
			// The context's task runs first because it may leave a finished HttpResponse in
			// TaskContext. The content is posted only when it does not.
			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

			Zendenia.Net.HttpResponse result = dataPortalContext.TaskContext as Zendenia.Net.HttpResponse;
			if (result == null) result = await client.PostAsync(webAddress, content).ConfigureAwait(false);

			return result;
		}
		public bool RunLocal(Zendenia.Business.IDataPortalContext dataPortalContext)
		{
			// Starts as local execution, and OnRunLocal overwrites it based on the chosen
			// connection.
			bool result = true;
			this.OnRunLocal(dataPortalContext, ref result);
			return result;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// With no master connection, a process that is neither client nor worker runs locally
		/// without needing any connection at all.
		/// </summary>
		private void OnRunLocal(Zendenia.Business.IDataPortalContext dataPortalContext, ref bool runLocal)
		{
			Zendenia.AuthorizationManager.Data.IServerConnection serverConnection;
			if (SystemContext.Current.ConfigurationContext.MasterServerConnection != null)
			{
				serverConnection = SystemContext.Current.ConfigurationContext.MasterServerConnection;
			}
			else
			{
				switch (ParameterManager.ProcessType)
				{
					case ProcessType.Client:
						serverConnection = ParameterManager.GetServerConnection(dataPortalContext.Parameters);
						break;
					case ProcessType.Worker:
						serverConnection = SystemContext.Current.ConfigurationContext.WorkerServerConnection;
						break;
					default:
						runLocal = true;
						return;
				}
			}
			// A client whose parameters give no server, or a worker with no configured worker
			// connection, throws here instead of running locally.
			if (serverConnection == null) throw new ArgumentException("Invalid Server");
			// Only Remote sends the call to the web service; every other connection type falls
			// through to local execution.
			switch (serverConnection.ConnectionTypeId)
			{
				case Zendenia.AuthorizationManager.Data.ConnectionType.Remote:
					runLocal = false;
					return;
			}
			runLocal = true;
		}
		private void OnGetStorageManager(Zendenia.Business.IDataPortalContext dataPortalContext, ref Zendenia.Data.IStorageManager item)
		{
			// The storage context is the connection string derived from the master connection, so
			// the master overrides the per-call server even in a client process.
			if (SystemContext.Current.ConfigurationContext.MasterServerConnection != null)
			{
				var context = Zendenia.AuthorizationManager.Data.ConnectionTypeManager.GetServerConnectionString(SystemContext.Current.ConfigurationContext.MasterServerConnection);
				item = SystemContext.Current.ConfigurationContext.DefaultStorageManagerFactory.GetStorageManager(context);
			}
			else
			{
				// Only client processes pick a connection here. WorkerServerConnection is not
				// consulted, so worker calls get the default storage context.
				switch (ParameterManager.ProcessType)
				{
					case ProcessType.Client:
						var serverConnection = ParameterManager.GetServerConnection(dataPortalContext.Parameters);
						if (serverConnection == null) throw new ArgumentException("Invalid Server");
						var context = Zendenia.AuthorizationManager.Data.ConnectionTypeManager.GetServerConnectionString(serverConnection);
						item = SystemContext.Current.ConfigurationContext.DefaultStorageManagerFactory.GetStorageManager(context);
						break;
				}
			}
		}
		/// <summary>
		/// Leaves the item null for a process that is neither client nor worker and has no master
		/// connection, so that GetHttpClient uses the default settings.
		/// </summary>
		private void OnGetHttpClient(Zendenia.Business.IDataPortalContext dataPortalContext, ref Zendenia.Net.IHttpClient item)
		{
			Zendenia.AuthorizationManager.Data.IServerConnection serverConnection;
			if (SystemContext.Current.ConfigurationContext.MasterServerConnection != null)
			{
				serverConnection = SystemContext.Current.ConfigurationContext.MasterServerConnection;
			}
			else
			{
				switch (ParameterManager.ProcessType)
				{
					case ProcessType.Client:
						serverConnection = ParameterManager.GetServerConnection(dataPortalContext.Parameters);
						break;
					case ProcessType.Worker:
						serverConnection = SystemContext.Current.ConfigurationContext.WorkerServerConnection;
						break;
					default:
						return;
				}
			}
			if (serverConnection == null) throw new ArgumentException("Invalid Server");
			Zendenia.Net.HttpClientSettings setings;

			// A non-blank TokenType adds an authentication header whose scheme is the token type
			// and whose parameter is the connection's AccessToken. Otherwise the client gets only
			// a base address.
			if (!string.IsNullOrWhiteSpace(serverConnection.TokenType))
			{
				// Trim removes slashes at both ends, so both 'host/base/' and '//host/base' become
				// 'host/base'.
				setings = new Zendenia.Net.HttpClientSettings { BaseAddress = serverConnection.ServerRemoteAddress.Trim(new char[] { '/' }), AuthenticationHeader = new Zendenia.Net.AuthenticationHeader { Scheme = serverConnection.TokenType, Parameter = serverConnection.AccessToken } };
				item = Zendenia.SystemContext.Current.HttpClientFactory.GetHttpClient(setings);
				return;
			}
			setings = new Zendenia.Net.HttpClientSettings { BaseAddress = serverConnection.ServerRemoteAddress.Trim(new char[] { '/' }) };
			item = Zendenia.SystemContext.Current.HttpClientFactory.GetHttpClient(setings);
		}

		#endregion

	}

}
