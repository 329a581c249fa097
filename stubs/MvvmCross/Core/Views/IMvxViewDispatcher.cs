// Stand-in for MvvmCross, written from its callers in this repository: the view contracts.
using System;
using MvvmCross.Core.ViewModels;

namespace MvvmCross.Core.Views
{
	/// <summary>
	/// Hands navigation requests and presentation hints to the presenter on the UI thread.
	/// </summary>
	public interface IMvxViewDispatcher
	{
		bool ShowViewModel(MvxViewModelRequest request);
		bool ChangePresentation(MvxPresentationHint hint);
	}

	/// <summary>
	/// Shows the view of a request and carries out presentation hints.
	/// </summary>
	public interface IMvxViewPresenter
	{
		void Show(MvxViewModelRequest request);
		void ChangePresentation(MvxPresentationHint hint);
	}

	/// <summary>
	/// A view; its ViewModel property's type tells which view model it shows.
	/// </summary>
	public interface IMvxView
	{
		IMvxViewModel ViewModel { get; set; }
	}

	/// <summary>
	/// Finds the view type for a view model type, or null.
	/// </summary>
	public interface IMvxViewFinder
	{
		Type GetViewType(Type viewModelType);
	}

	/// <summary>
	/// Holds the view model to view map and the finders asked when the map has no entry.
	/// </summary>
	public interface IMvxViewsContainer : IMvxViewFinder
	{
		void Add(Type viewModelType, Type viewType);
		void AddSecondary(IMvxViewFinder finder);
	}
}
