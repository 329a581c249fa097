namespace Zendenia.AuthorizationManager.UI.Bootstrap
{
	/// <summary>
	/// Loads the MvvmCross Messenger plugin at startup.
	/// </summary>
	public class MessengerPluginBootstrap : Cirrious.CrossCore.Plugins.MvxPluginBootstrapAction<Cirrious.MvvmCross.Plugins.Messenger.PluginLoader>
	{
		#region Constructors

		public MessengerPluginBootstrap()
		{
		}

		#endregion
	}
}
