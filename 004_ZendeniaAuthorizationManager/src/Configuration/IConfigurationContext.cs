/*
 * Declares the configuration that a system context exposes: worker and master server connections,
 * default transaction and HTTP client settings, and the storage manager factory along with the
 * context string that is passed to it.
 */
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Model;

namespace Zendenia.AuthorizationManager.Configuration
{
	public interface IConfigurationContext
	{
		#region Properties

		Zendenia.AuthorizationManager.Data.IServerConnection WorkerServerConnection { get; set; }
		Zendenia.AuthorizationManager.Data.IServerConnection MasterServerConnection { get; set; }
		Zendenia.Data.TransactionSettings DefaultTransactionSettings { get; }
		Zendenia.Net.HttpClientSettings DefaultHttpClientSettings { get; }
		string DefaultStorageManagerContext { get; set; }
		IStorageManagerFactory DefaultStorageManagerFactory { get; set; }

		#endregion

	}

}
