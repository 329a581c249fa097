/*
 * Two option flags for server handling, both false by default.
 */
namespace Zendenia.AuthorizationManager.UI.Messaging
{
	public class ServerParameter
	{
		public bool RedirectOnConnected { get; set; }
		public bool ConnectAutomatically { get; set; }
	}
}
