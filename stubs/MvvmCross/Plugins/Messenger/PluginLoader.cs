// Stand-in for MvvmCross, written from its callers in this repository: the messenger plug-in's loader.
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Messenger
{
	/// <summary>
	/// Registers one messenger for the application; loading it again keeps the first one and its
	/// subscriptions.
	/// </summary>
	public class PluginLoader : IMvxPluginLoader
	{
		public void EnsureLoaded()
		{
			if (!Mvx.CanResolve<IMvxMessenger>())
				Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
		}
	}
}
