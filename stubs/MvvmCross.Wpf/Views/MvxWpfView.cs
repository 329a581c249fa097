// Stand-in for MvvmCross, written from its callers in this repository: WPF views, their loader and the presenter contract.
using System;
using System.Windows;
using System.Windows.Controls;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;

namespace MvvmCross.Wpf.Views
{
	/// <summary>
	/// A presenter that shows WPF views.
	/// </summary>
	public interface IMvxWpfViewPresenter : IMvxViewPresenter
	{
	}

	/// <summary>
	/// Creates the view of a request, backed by its view model.
	/// </summary>
	public interface IMvxSimpleWpfViewLoader
	{
		FrameworkElement CreateView(MvxViewModelRequest request);
	}

	/// <summary>
	/// A user control whose view model is its data context.
	/// </summary>
	public class MvxWpfView : UserControl, IMvxView
	{
		public IMvxViewModel ViewModel
		{
			get { return this.DataContext as IMvxViewModel; }
			set { this.DataContext = value; }
		}
	}

	/// <summary>
	/// Finds the view type through the views container, creates the view and a new view model of
	/// the requested type, joins them, hands the request's parameters to the view model's Init and
	/// starts the view model.
	/// </summary>
	public class MvxSimpleWpfViewLoader : IMvxSimpleWpfViewLoader
	{
		public FrameworkElement CreateView(MvxViewModelRequest request)
		{
			var viewType = Mvx.Resolve<IMvxViewsContainer>().GetViewType(request.ViewModelType);
			if (viewType == null)
				throw new InvalidOperationException("No view is found for " + request.ViewModelType.FullName + ".");

			var view = Activator.CreateInstance(viewType);
			var viewModel = (IMvxViewModel)Activator.CreateInstance(request.ViewModelType);
			((IMvxView)view).ViewModel = viewModel;
			viewModel.CallBundleMethods("Init", new MvxBundle(request.ParameterValues));
			viewModel.Start();
			return (FrameworkElement)view;
		}
	}
}
