/*
 * Hosts the filter screen as an MvvmCross WPF view and exposes its view model both as a typed
 * FilterViewModel and through IViewModelProvider.
 */
using MvvmCross.Wpf.Views;
using Zendenia.AuthorizationManager.UI.ViewModels;
using Zendenia.UI.Views;

namespace Zendenia.AuthorizationManager.UI.Wpf.Views
{
    public partial class FilterView : MvxWpfView, IViewModelProvider
    {
        public new FilterViewModel ViewModel
        {
            // The hard cast throws if a non-null base view model is not a FilterViewModel.
            get => (FilterViewModel) base.ViewModel;
            set => base.ViewModel = value;
        }
	    Zendenia.UI.ViewModels.IViewModel IViewModelProvider.ViewModel => ViewModel;

	    public FilterView()
		{
			InitializeComponent();
		}
    }
}
