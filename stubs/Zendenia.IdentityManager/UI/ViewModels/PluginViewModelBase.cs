// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's callers: the base of a plug-in's view models.
using Zendenia.IdentityManager.UI.Entities;
using Zendenia.IdentityManager.UI.Messaging;

namespace Zendenia.IdentityManager.UI.ViewModels
{
	/// <summary>
	/// A view model that the host shows in its own window: it receives the host's parameters and
	/// tells the host of its changes.
	/// </summary>
	public abstract class PluginViewModelBase : Zendenia.UI.ViewModels.ViewModelBase
	{
		public ContextParameter ContextParameter { get; private set; }

		/// <summary>
		/// Receives the parameters the host shows the view model with.
		/// </summary>
		public void Init(ContextParameter parameter)
		{
			this.ContextParameter = parameter;
		}

		protected void OnPluginMessage(string content)
		{
			this.Publish(new PluginMessage(this, PluginMessageType.Changed, content));
		}

		protected void OnPluginMessage(PluginMessageType pluginMessageType)
		{
			this.Publish(new PluginMessage(this, pluginMessageType, null));
		}
	}
}
