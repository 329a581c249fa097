/*
 * Declares what a system context exposes: caches, facades and data portal factories for the
 * service model and its configuration model, the data portal strategy, and calls that set up a web
 * service or SQL Server backend. It also declares calls that load or save the user configuration
 * and the version. Only signatures are declared here. The async load and save calls return the
 * resulting configuration or version string.
 */
using Zendenia.Data;
using System;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.AuthorizationManager.Net.Services.V1.Model;
using Zendenia.AuthorizationManager.Net.Services.V1;
using Zendenia.AuthorizationManager.Net.Services.V1.ConfigModel;
using Zendenia.AuthorizationManager.Model;

namespace Zendenia.AuthorizationManager
{
	public interface ISystemContext
	{
		#region Properties

		/// <summary>
		/// EntityCache and EntityFacade each appear twice: once from the V1 Model namespace, and
		/// once under the Config prefix from the V1 ConfigModel namespace.
		/// </summary>
		Zendenia.AuthorizationManager.Net.Services.V1.Model.EntityCache EntityCache { get; }
		Zendenia.AuthorizationManager.Configuration.IConfigurationContext ConfigurationContext { get; }
		/// <summary>
		/// The local and remote factories share the type IDataPortalFactory, so only the property
		/// chosen tells them apart.
		/// </summary>
		Zendenia.AuthorizationManager.Model.IDataPortalFactory LocalDataPortalFactory { get; }
		Zendenia.AuthorizationManager.Net.Services.V1.Model.DataPortal DataPortal { get; }
		Zendenia.AuthorizationManager.Model.IDataPortalFactory RemoteDataPortalFactory { get; }
		Zendenia.AuthorizationManager.Net.Services.V1.UserConfiguration UserConfiguration { get; }
		Zendenia.AuthorizationManager.Net.Services.V1.ConfigModel.EntityCache ConfigEntityCache { get; }
		Zendenia.Business.IDataPortalStrategy DataPortalStrategy { get; }
		Zendenia.AuthorizationManager.Net.Services.V1.Model.EntityFacade EntityFacade { get; }
		Zendenia.AuthorizationManager.Net.Services.V1.ConfigModel.EntityFacade ConfigEntityFacade { get; }
		string Version { get; }

		#endregion

		#region Methods

		Zendenia.AuthorizationManager.Model.GenericDataPortal GetGenericDataPortal(Zendenia.AuthorizationManager.Model.DataPortalBase dataPortal);
		/// <summary>
		/// This overload adds a resource factory to the data portal argument that the first one
		/// takes alone.
		/// </summary>
		Zendenia.AuthorizationManager.Model.GenericDataPortal GetGenericDataPortal(Zendenia.AuthorizationManager.Model.DataPortalBase dataPortal, Zendenia.Data.IResourceFactory resourceFactory);
		/// <summary>
		/// The async form takes an authorization server and user credentials. The sync form takes
		/// an already issued token type and access token, which is the same TokenType and
		/// AccessToken pair that server connections carry.
		/// </summary>
		Task InitializeWebServiceAsync(string serviceAddress, string authorizationServer, string userName, string userPassword);
		void InitializeWebService(string serviceAddress, string tokenType, string accessToken);
		void InitializeSqlServer(string connectionString);
		/// <summary>
		/// The configuration can be loaded asynchronously, parsed from a content string, or taken
		/// from an existing UserConfiguration object. Each form yields a UserConfiguration.
		/// </summary>
		Task<Zendenia.AuthorizationManager.Net.Services.V1.UserConfiguration> LoadUserConfigurationAsync();
		Zendenia.AuthorizationManager.Net.Services.V1.UserConfiguration LoadUserConfiguration(string content);
		Zendenia.AuthorizationManager.Net.Services.V1.UserConfiguration LoadUserConfiguration(Zendenia.AuthorizationManager.Net.Services.V1.UserConfiguration configuration);
		Task<Zendenia.AuthorizationManager.Net.Services.V1.UserConfiguration> SaveUserConfigurationAsync(Zendenia.AuthorizationManager.Net.Services.V1.UserConfiguration configuration);
		Task<string> LoadVersionAsync();
		Task<string> SaveVersionAsync(string version);

		#endregion
	}

}
