/*
 * Plugs the Messenger plugin's loader into MvvmCross plugin bootstrapping.
 */
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger;

namespace Zendenia.AuthorizationManager.UI.Wpf.Bootstrap
{
	public class MessengerPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
	}
}
