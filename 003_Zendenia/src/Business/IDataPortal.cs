/*
 * Data portal operations, each an awaitable call that takes a context and returns no value, so any
 * result must be written back into the IDataPortalContext. ExecuteAsync alone takes a typed
 * context whose two type arguments are both CommandCriteria.
 */
using Zendenia.Data;
using System.Threading.Tasks;

namespace Zendenia.Business
{
	public interface IDataPortal
	{
		#region Public Methods

		Task DeleteItemsAsync(IDataPortalContext dataPortalContext);
		Task NewItemAsync(IDataPortalContext dataPortalContext);
		Task NewItemsAsync(IDataPortalContext dataPortalContext);
		Task GetItemAsync(IDataPortalContext dataPortalContext);
		Task GetItemsAsync(IDataPortalContext dataPortalContext);
		Task GetItemCountAsync(IDataPortalContext dataPortalContext);
		Task SaveItemAsync(IDataPortalContext dataPortalContext);
		Task SaveItemsAsync(IDataPortalContext dataPortalContext);
		Task UpdateItemAsync(IDataPortalContext dataPortalContext);
		Task UpdateItemsAsync(IDataPortalContext dataPortalContext);
		Task ExecuteAsync(DataPortalContext<CommandCriteria, CommandCriteria> dataPortalContext);


		#endregion
	}
}
