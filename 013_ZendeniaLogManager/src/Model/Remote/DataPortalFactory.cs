/*
 * Builds a DataPortal for the given resource manager and creates a new HttpClient on every call,
 * so each portal and its managers use their own client.
 */
using Zendenia.LogManager;
using Zendenia.LogManager.Net.Clients.V1;
using Zendenia.LogManager.Net.Clients.V1.Model;
using Zendenia.LogManager.Data.Model;
using Zendenia.LogManager.Model;

namespace Zendenia.LogManager.Model.Remote
{
	public sealed class DataPortalFactory : IDataPortalFactory
	{
		#region Methods

		public IDataPortal GetDataPortal(IResourceManager resourceManager)
		{
			var httpClient = new HttpClient();
			return new DataPortal(resourceManager, httpClient);
		}

		#endregion
	}
}
