namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Creates the manager of a connection; the caller initializes it.
	/// </summary>
	public static class ServerManagerFactory
	{
		public static ServerManager GetServerManager(int serverConnectionId)
		{
			return new ServerManager(serverConnectionId);
		}
	}
}
