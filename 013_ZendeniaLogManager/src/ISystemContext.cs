/*
 * Declares the process-wide context that ties configuration, data access and user settings
 * together. It offers two entity cache and facade pairs, one for the log data model and one for
 * the service config model. It also offers local and remote data portal factories and a
 * transaction scope for each data portal call.
 */
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Configuration;
using Zendenia.LogManager.Data.Model;
using Zendenia.LogManager.Model;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.LogManager.Net.Services.V1.Model;
using System.Threading.Tasks;
using ServerConfigModel = Zendenia.LogManager.Net.Services.V1.ConfigModel;

namespace Zendenia.LogManager
{
	/// <summary>
	/// Defines a execution context object.
	/// </summary>
	public interface ISystemContext
	{
		IConfigurationContext ConfigurationContext { get; }
		DataPortal DataPortal { get; }
		Data.Model.IStorageManagerFactory StorageManagerFactory { get; }
		IDataPortalFactory LocalDataPortalFactory { get; }
		IDataPortalFactory RemoteDataPortalFactory { get; }
		EntityCache EntityCache { get; }
		EntityFacade EntityFacade { get; }
		ITransactionScope GetTransactionScope(IDataPortalContext context);

		ServerConfigModel.EntityCache ConfigEntityCache { get; }
		ServerConfigModel.EntityFacade ConfigEntityFacade { get; }
		UserConfiguration UserConfiguration { get; }
		string Version { get; }

		/// <summary>
		/// User configuration can come from the async store, from serialized content or from an
		/// existing object, and the version has its own load and save pair.
		/// </summary>
		Task<UserConfiguration> LoadUserConfigurationAsync();
		UserConfiguration LoadUserConfiguration(string content);
		UserConfiguration LoadUserConfiguration(UserConfiguration configuration);
		Task<UserConfiguration> SaveUserConfigurationAsync(UserConfiguration configuration);
		Task<string> LoadVersionAsync();
		Task<string> SaveVersionAsync(string version);
	}
}
