/*
 * Builds a ServerManager and awaits its token and log scope loading before handing it to the
 * caller.
 */
using System.Threading.Tasks;

namespace Zendenia.LogManager
{
	public static class ServerManagerFactory
	{
		#region Methods

		public static async Task<ServerManager> GetServerManagerAsync(int? serverConnectionId)
		{
			var item = new ServerManager();
			await item.InitializeAsync(serverConnectionId).ConfigureAwait(false);
			return item;
		}
		#endregion
	}
}
