// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's callers: the host's message about the edited user.
using MvvmCross.Plugins.Messenger;

namespace Zendenia.IdentityManager.UI.Messaging
{
	/// <summary>
	/// Sent by the host to the plug-in's editor when it has saved the user (Login) or changed to another user (Logout).
	/// </summary>
	public class UserMessage : MvxMessage
	{
		public UserMessage(object sender, UserMessageType userMessageType, string userId)
			: base(sender)
		{
			this.UserMessageType = userMessageType;
			this.UserId = userId;
		}

		public UserMessageType UserMessageType { get; private set; }
		public string UserId { get; private set; }
	}

	public enum UserMessageType
	{
		Login,
		Logout
	}
}
