/*
 * Hooks the MvvmCross Messenger plugin loader into bootstrap so the messenger plugin gets loaded.
 */
namespace Zendenia.AuthorizationManager.UI.Bootstrap
{
	public class MessengerPluginBootstrap : MvvmCross.Platform.Plugins.MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
	{
		#region Constructors

		public MessengerPluginBootstrap()
		{
		}

		#endregion
	}
}
