/*
 * Shows the Windows Forms folder browser modally and, on OK, writes the chosen path back into the
 * context; the returned task is already complete when the method returns.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zendenia.UI.Dialogs;

namespace Zendenia.UI.Wpf.Dialogs
{
	/// <summary>
    /// Provides the operations required to use specific dialogs.
	/// </summary>
    public class FolderDialog : IFolderDialog
    {
        #region IFolderDialog Members
        /// <summary>
        /// Opens a folder dialog and selects a specific folder.
        /// </summary>
        /// <param name="context">Open folder dialog context</param>
        public Task OpenFolderAsync(OpenFolderDialogContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            // The using block disposes the Windows Forms dialog once it has closed.
            using (var folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.SelectedPath = context.SelectedPath;
                // Only MyComputer and Personal map to their own root; every other value roots the
                // tree at the Desktop.
                switch (context.SpecialFolder)
                {
                    case SpecialFolder.MyComputer:
                        folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
                        break;
                    case SpecialFolder.Personal:
                        folderBrowserDialog.RootFolder = Environment.SpecialFolder.Personal;
                        break;
                    default:
                        folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
                        break;
                }
                folderBrowserDialog.ShowNewFolderButton = context.ShowNewFolderButton;

                // On any result other than OK, SelectedPath keeps the value it was given, unlike
                // the file dialogs, which clear FileName to null.
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    context.SelectedPath = folderBrowserDialog.SelectedPath;
            }

            return Task.FromResult(true);
        }
        #endregion
    }
}
