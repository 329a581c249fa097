using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace Zendenia.AuthorizationManager.UI
{
	public class App : MvxApplication
	{
		public App()
		{
			// Registering the start object here lets MvvmCross resolve IMvxAppStart and run it
			// once setup finishes.
			Mvx.RegisterSingleton<IMvxAppStart>(new AppStart());
		}
	}
}
