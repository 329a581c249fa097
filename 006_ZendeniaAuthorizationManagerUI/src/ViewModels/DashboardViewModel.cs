/*
 * View model whose start step builds an overview, waits for it to reload and only then publishes
 * it through the OverView property for binding.
 */
using System.Threading.Tasks;
using Zendenia.UI.ViewModels;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>
	/// Start page that shows the overview of the connected servers.
	/// </summary>
	public class DashboardViewModel : ViewModelBase
	{
		#region Properties

		private OverView _OverView;
		public OverView OverView
		{
			get { return _OverView; }
			set
			{
				_OverView = value;
				RaisePropertyChanged(() => OverView);
			}
		}

		#endregion
		#region Methods

		protected override async Task StartAsync()
		{
			var overView = new OverView();
			await overView.ReloadAsync();
			// Assigned only after the reload finishes, so bindings get a loaded overview and a
			// single change notice. If the reload throws, the old value stays and the exception
			// leaves StartAsync.
			OverView = overView;
		}

		#endregion
	}
}
