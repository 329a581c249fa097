/*
 * Registers AppStart as the MvvmCross app-start singleton when the application object is
 * constructed.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using WebOptimizer.UI.ViewModels;

namespace WebOptimizer.UI
{
    public class App : MvxApplication
    {
        public App()
        {
            MvvmCross.Platform.Mvx.RegisterSingleton<IMvxAppStart>(new AppStart());
        }
    }
}
