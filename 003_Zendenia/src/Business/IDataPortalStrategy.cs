/*
 * Combines the remote and local strategy contracts; RunLocal returns yes or no for each context.
 */
using Zendenia.Data;
using Zendenia.Net;

namespace Zendenia.Business
{
	public interface IDataPortalStrategy : IRemoteDataPortalStrategy, ILocalDataPortalStrategy
	{
		#region Public Methods

		bool RunLocal(IDataPortalContext dataPortalContext);

		#endregion
	}
}
