/*
 * Registers the MvvmCross Messenger plugin's loader as a bootstrap action during app setup.
 */
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace Zendenia.AuthorizationManager.UI.Bootstrap
{
	public class MessengerPluginBootstrap
		 : MvvmCross.Platform.Plugins.MvxPluginBootstrapAction<PluginLoader>
	{
	}
}
