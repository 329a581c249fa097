/*
 * Messenger message that carries only its sender and no other payload.
 */
using MvvmCross.Plugins.Messenger;

namespace Zendenia.AuthorizationManager.UI.Messaging
{
	public class ServerManagerMessage : MvxMessage
	{
		public ServerManagerMessage(object sender)
			: base(sender)
		{
		}
	}
}
