/*
 * Inherits a bootstrap action so MvvmCross loads the Messenger plugin.
 */
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform.Plugins;

namespace Zendenia.UI.Wpf.Bootstrap
{
	public class MessengerPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
	{
	}
}
