/*
 * Declares the configuration a log manager process runs with: worker and master server
 * connections, a default connection string and web address, and HTTP and transaction settings.
 */
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Configuration;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Model;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.Net;

namespace Zendenia.LogManager.Configuration
{
	public interface IConfigurationContext
	{
		ServerConnection WorkerServerConnection { get; set; }
		ServerConnection MasterServerConnection { get; set; }
		string DefaultNameOrConnectionString { get; set; }
		string DefaultRootWebAddress { get; set; }
		HttpClientSettings HttpClientSettings { get; }
		TransactionSettings TransactionSettings { get; }

		/// <summary>
		/// Each lookup takes the call's data portal context, so the answer may differ from one call
		/// to the next.
		/// </summary>
		IHttpClient GetHttpClient(IDataPortalContext context);
		Data.Model.IStorageManagerFactory GetStorageManagerFactory(IDataPortalContext context);
		string GetNameOrConnectionString(string modelName, IDataPortalContext context);
		string GetWebAddress(string path, IDataPortalContext context);
		bool RunLocal(IDataPortalContext context);
	}
}
