using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace Zendenia.AuthorizationManager.UI.Bootstrap
{
	/// <summary>
	/// Empty on purpose: the base class registers the Messenger plugin's loader with MvvmCross at
	/// startup.
	/// </summary>
	public class MessengerPluginBootstrap
		 : Cirrious.CrossCore.Plugins.MvxPluginBootstrapAction<PluginLoader>
	{
	}
}
