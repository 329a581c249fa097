using WebOptimizer.UI.ViewModels;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;

namespace WebOptimizer.UI
{
    public class AppStart : MvxNavigatingObject, IMvxAppStart
    {
		public void Start(object hint = null)
		{
            ShowViewModel<TaskCollectionViewModel>();
		}
    }
}
