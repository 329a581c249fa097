/*
 * On start, navigates to the task collection view model; the hint argument is ignored.
 */
using WebOptimizer.UI.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;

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
