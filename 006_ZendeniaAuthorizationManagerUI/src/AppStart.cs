/*
 * On start, adds a secondary view finder, then shows StartViewModel with the "CenterContent"
 * argument.
 */
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using Zendenia.UI.ViewModels;
using Zendenia.UI.Views;
using Zendenia.AuthorizationManager.UI.ViewModels;

namespace Zendenia.AuthorizationManager.UI
{
	public class AppStart : AppStartBase
	{
		public override void Start(object hint = null)
		{
			var currentViewsContainer = Mvx.Resolve<IMvxViewsContainer>();
			// This runs before the ShowViewModel call, so the view lookup for StartViewModel can
			// already use FolderViewFinder.
			currentViewsContainer.AddSecondary(new FolderViewFinder());
			
			ShowViewModel<StartViewModel>((object)null, false, "CenterContent");
		}
	}
}
