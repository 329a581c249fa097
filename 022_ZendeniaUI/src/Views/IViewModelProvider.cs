/*
 * Exposes the IViewModel that an implementing object is associated with.
 */
namespace Zendenia.UI.Views
{
	public interface IViewModelProvider
	{
		#region Public Properties

		Zendenia.UI.ViewModels.IViewModel ViewModel { get; }

		#endregion
	}
}
