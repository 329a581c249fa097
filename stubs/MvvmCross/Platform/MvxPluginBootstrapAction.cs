// Stand-in for MvvmCross, written from its callers in this repository: the plug-in bootstrap.
namespace MvvmCross.Platform.Plugins
{
	/// <summary>
	/// An action that the setup creates and runs once while the application starts.
	/// </summary>
	public interface IMvxBootstrapAction
	{
		void Run();
	}

	/// <summary>
	/// Loads a plug-in: registers the services it brings.
	/// </summary>
	public interface IMvxPluginLoader
	{
		void EnsureLoaded();
	}

	/// <summary>
	/// Bootstrap action that loads the plug-in of TPluginLoader; an application derives an empty
	/// class from it for each plug-in it uses.
	/// </summary>
	public class MvxPluginBootstrapAction<TPluginLoader> : IMvxBootstrapAction where TPluginLoader : IMvxPluginLoader, new()
	{
		public virtual void Run()
		{
			new TPluginLoader().EnsureLoaded();
		}
	}
}
