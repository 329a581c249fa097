using System.Threading.Tasks;
using System.Windows;
using Zendenia.UI.Dialogs;
using Zendenia.UI.ViewModels;

namespace Zendenia.UI.Wpf.Dialogs
{
	/// <summary>
	/// Window that runs the monitored tasks of a progress dialog context and shows their progress.
	/// </summary>
	public partial class ProgressDialog : Window
	{
		#region Constructors

		public ProgressDialog()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Shows the dialog over the owner, runs the tasks once it is loaded, and completes when the
		/// window is closed and the run has ended, so the context holds the final status.
		/// </summary>
		public async Task ShowAsync(ProgressDialogContext context, Window owner)
		{
			Task execution = null;
			var viewModel = new ProgressControlViewModel();

			viewModel.Initialize(context);
			viewModel.CloseSelected += (sender, e) => this.Close();
			this.DataContext = viewModel;
			this.Title = context.Title;
			this.Owner = owner;
			this.Loaded += (sender, e) => execution = viewModel.ExecuteAsync(context);
			this.ShowDialog();
			if (execution != null)
				await execution;
		}

		#endregion
	}
}
