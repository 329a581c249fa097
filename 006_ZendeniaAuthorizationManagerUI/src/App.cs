/*
 * Registers an AppStart instance as the MvvmCross app-start singleton at construction.
 */
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;

namespace Zendenia.AuthorizationManager.UI
{
	public class App : MvxApplication
	{
		public App()
		{
			Mvx.RegisterSingleton<IMvxAppStart>(new AppStart());
		}
	}
}
