using System.Threading.Tasks;
using Zendenia.Tasks;

namespace Zendenia.UI.Dialogs
{
	/// <summary>
	/// Shows progress of tasks as a dialog.
	/// </summary>
	public interface IProgressDialog
	{
		#region Public Methods

		/// <summary>
		/// Opens a task dialog with a set of tasks to be executed in the background.
		/// </summary>
		/// <param name="context">A ProgressDialogContext instance for parameters and settings.</param>
		System.Threading.Tasks.Task ShowDialogAsync(ProgressDialogContext context);

		#endregion
	}
}
