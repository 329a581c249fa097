/*
 * Hosts the user screen as an MvvmCross WPF view and exposes its view model both typed and through
 * IViewModelProvider.
 */
using MvvmCross.Wpf.Views;
using Zendenia.AuthorizationManager.UI.ViewModels;
using Zendenia.UI.Views;

namespace Zendenia.AuthorizationManager.UI.Wpf.Views
{
    public partial class UserView : MvxWpfView, IViewModelProvider
    {
        public new UserViewModel ViewModel
        {
            // Throws on cast if a non-null base view model is not a UserViewModel.
            get => (UserViewModel) base.ViewModel;
            set => base.ViewModel = value;
        }
	    Zendenia.UI.ViewModels.IViewModel IViewModelProvider.ViewModel => ViewModel;

	    public UserView()
		{
			InitializeComponent();
		}
    }
}
