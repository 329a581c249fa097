using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Zendenia.AuthorizationManager.UI.Wpf.Bootstrap
{
	public class MessengerPluginBootstrap : MvxPluginBootstrapAction<PluginLoader>
    {
	}
}
