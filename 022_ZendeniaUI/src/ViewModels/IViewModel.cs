using System.Threading.Tasks;
using Zendenia.UI.Navigation;
using Zendenia.UI.Views;

namespace Zendenia.UI.ViewModels
{
	/// <summary>
	/// Represents a ViewModel.
	/// </summary>
	public interface IViewModel
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the view that contains a visual control associated to a ViewModel.
		/// </summary>
		IView ViewModelView { get; set; }
		/// <summary>
		/// Gets or sets the region name that the view model is loaded into.
		/// </summary>
		string ViewModelRegionName { get; set; }

		#endregion
		#region Public Methods

		/// <summary>
		/// Handles view events.
		/// </summary>
		Task OnViewEventAsync(ViewEventArgs args);

		#endregion
	}
}
