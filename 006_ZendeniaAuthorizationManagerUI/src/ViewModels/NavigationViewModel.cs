using System.Windows.Input;
using Zendenia.UI.ViewModels;
using Zendenia.AuthorizationManager.Data;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>
	/// Navigation shown in the left region; opens the pages that a start page can name.
	/// </summary>
	public class NavigationViewModel : ViewModelBase
	{
		#region Commands

		public ICommand ShowPageCommand
		{
			get { return new MvvmCross.Core.ViewModels.MvxCommand<PageType>(ShowPage); }
		}

		/// <summary>
		/// Shows the page in the center region; any value not listed opens the dashboard, as at start.
		/// </summary>
		public void ShowPage(PageType pageType)
		{
			switch (pageType)
			{
				case PageType.Documentation:
					ShowViewModel<DocumentationViewModel>((object)null, false, "CenterContent");
					break;
				case PageType.Security:
					ShowViewModel<AuthorizationScopeViewModel>((object)null, false, "CenterContent");
					break;
				case PageType.System:
					ShowViewModel<ServerViewModel>((object)null, false, "CenterContent");
					break;
				case PageType.TransferObject:
					ShowViewModel<AuthorizationScopeResourceItemViewModel>((object)null, false, "CenterContent");
					break;
				default:
					ShowViewModel<DashboardViewModel>((object)null, false, "CenterContent");
					break;
			}
		}

		#endregion
	}
}
