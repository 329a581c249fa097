/*
 * Declares how a caller obtains a ServerConnection for a data portal strategy and context.
 */
namespace Zendenia.DataPortal
{
	public interface IServerConnectionProvider
	{
		ServerConnection GetServerConnection(DataPortalStrategy dataPortalStrategy, Zendenia.Business.IDataPortalContext dataPortalContext, string context);
	}
}
