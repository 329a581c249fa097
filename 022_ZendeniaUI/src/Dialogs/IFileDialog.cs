/*
 * Shows open and save file dialogs; each call reports through its context.
 */
using System.Threading.Tasks;

namespace Zendenia.UI.Dialogs
{
	public interface IFileDialog
	{
		#region Public Methods

		Task OpenFilesAsync(OpenFileDialogContext context);
		Task SaveFileAsync(SaveFileDialogContext context);

		#endregion
	}
}
