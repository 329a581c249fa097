/*
 * Each call builds a new local DataPortal around the given resource manager, and nothing is cached
 * between calls.
 */
using DataPortalFw = Zendenia.Business;

namespace Zendenia.LogManager.Model.Local
{
	public sealed class DataPortalFactory : IDataPortalFactory
	{
		#region Public Methods

		public IDataPortal GetDataPortal(Data.Model.IResourceManager resourceManager)
		{
			return new Zendenia.LogManager.Model.Local.DataPortal(resourceManager);
		}

		#endregion
	}
}
