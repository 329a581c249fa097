/*
 * Declares a shared context that exposes a data portal, entity caches and facades for both the
 * main model and the config model, the server managers and the user configuration, plus methods
 * that load server managers and load or save the user configuration.
 */
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Zendenia.AuthorizationManager.UI
{
	#region ISystemContext

	public interface ISystemContext
	{
		#region Public	

		Entities.Model.DataPortal DataPortal { get; }
		Entities.Model.EntityCache EntityCache { get; }
		Entities.Model.EntityFacade EntityFacade { get; }
		Entities.ConfigModel.EntityCache ConfigEntityCache { get; }
		Entities.ConfigModel.EntityFacade ConfigEntityFacade { get; }
		Entities.ServerManagerCollection ServerManagers { get; }
		Entities.UserConfiguration UserConfiguration { get; }

		/// <summary>
		/// Takes a single connection but still returns a whole collection, as the parameterless
		/// overload does.
		/// </summary>
		Task<Entities.ServerManagerCollection> LoadServerManagerAsync(Data.IServerConnection connection);
		Task<Entities.ServerManagerCollection> LoadServerManagersAsync();
		/// <summary>
		/// Builds the configuration from raw string content, while the overload below takes a
		/// data-layer configuration object.
		/// </summary>
		Entities.UserConfiguration LoadUserConfiguration(string content);
		Entities.UserConfiguration LoadUserConfiguration(Data.IUserConfiguration configuration);
		Task<Entities.UserConfiguration> LoadUserConfigurationAsync();
		/// <summary>
		/// Saving returns a user configuration entity rather than completing without a result.
		/// </summary>
		Task<Entities.UserConfiguration> SaveUserConfigurationAsync(Data.IUserConfiguration configuration);

		#endregion
	}

	#endregion
}
