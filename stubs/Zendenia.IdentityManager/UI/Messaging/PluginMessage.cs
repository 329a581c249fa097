// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's callers: a plug-in view model's message to the host.
using MvvmCross.Plugins.Messenger;

namespace Zendenia.IdentityManager.UI.Messaging
{
	/// <summary>
	/// Sent by a plug-in's view model when its data changed; Content holds the filter context of a filter panel.
	/// </summary>
	public class PluginMessage : MvxMessage
	{
		public PluginMessage(object sender, PluginMessageType pluginMessageType, string content)
			: base(sender)
		{
			this.PluginMessageType = pluginMessageType;
			this.Content = content;
		}

		public PluginMessageType PluginMessageType { get; private set; }
		public string Content { get; private set; }
	}

	public enum PluginMessageType
	{
		Changed
	}
}
