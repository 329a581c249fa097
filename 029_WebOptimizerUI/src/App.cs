using Cirrious.MvvmCross.ViewModels;
using Cirrious.CrossCore;
using WebOptimizer.UI.ViewModels;

namespace WebOptimizer.UI
{
    public class App : MvxApplication
    {
        public App()
        {
            Cirrious.CrossCore.Mvx.RegisterSingleton<IMvxAppStart>(new AppStart());
        }
    }
}
