/*
 * Creates a view object for an MvvmCross view model request.
 */
using MvvmCross.Core.ViewModels;

namespace Zendenia.UI.Views
{
	public interface IViewFactory
	{
		object CreateView(MvxViewModelRequest request);
	}
}
