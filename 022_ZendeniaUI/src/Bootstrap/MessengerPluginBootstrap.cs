/*
 * Hooks the MvvmCross Messenger plugin loader into plugin bootstrapping.
 */
namespace Zendenia.UI.Bootstrap
{
    public class MessengerPluginBootstrap : MvvmCross.Platform.Plugins.MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
    {
    }
}
