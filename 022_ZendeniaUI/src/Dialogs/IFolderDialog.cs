/*
 * Shows a folder dialog that reports through its context.
 */
using System.Threading.Tasks;

namespace Zendenia.UI.Dialogs
{
	public interface IFolderDialog
	{
		#region Public Methods

		Task OpenFolderAsync(OpenFolderDialogContext context);

		#endregion
	}
}
