using System.Threading.Tasks;
using Zendenia.UI.Dialogs;

namespace Zendenia.UI.Wpf.Dialogs
{
	/// <summary>
	/// The web dialog of a WPF application.
	/// </summary>
	public class WebDialogManager : IWebDialog
	{
		#region IWebDialog Members

		/// <summary>
		/// Opens the web dialog, owned by the main window.
		/// </summary>
		public Task ShowDialogAsync(WebDialogContext context)
		{
			new WebDialog().ShowDialog(context, SystemContext.Current.MainWindow);
			return Task.FromResult(true);
		}

		#endregion
		#region Public Methods

		public override string ToString()
		{
			return "Dialog - WebDialog";
		}

		#endregion
	}
}
