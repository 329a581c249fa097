using System;
using System.Threading.Tasks;
using Zendenia.UI;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Wpf;

namespace Zendenia.UI.Wpf.Dialogs
{
	/// <summary>
	/// Provides the operations required to manage a specific dialog using WPF-specific functionality.
	/// </summary>
    public class ProgressDialogManager : IProgressDialog
    {
        #region IDialogManager Members
        /// <summary>
        /// Opens a dialog
        /// </summary>
        /// <param name="context">Specific dialog context</param>
        public async Task ShowDialogAsync(ProgressDialogContext context)
        {
            var dialog = new ProgressDialog();
            // The dialog is owned by the main window, which may be null before setup has run.
            await dialog.ShowAsync(context, SystemContext.Current.MainWindow);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            return "Dialog - ProgressDialog";
        }
        #endregion
    }
}
