/*
 * Returns a transaction scope and a storage manager for a given portal context.
 */
using Zendenia.Data;

namespace Zendenia.Business
{
	public interface ILocalDataPortalStrategy
	{
		#region Public Methods

		ITransactionScope GetTransactionScope(IDataPortalContext dataPortalContext);
		IStorageManager GetStorageManager(IDataPortalContext dataPortalContext);
	
		#endregion
	}
}
