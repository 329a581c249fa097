/*
 * Shows the Win32 open and save file dialogs modally on the calling thread and reports the user's
 * choice by writing it back into the context object passed in, not through the returned task. Both
 * public methods share InitializeFileDialog, which copies the common settings (file name, filter,
 * default extension, filter index, path check, starting folder) onto the dialog before it is
 * shown. The open method also keeps its context in a private property.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Win32;
using Zendenia.IO;
using Zendenia.UI.Dialogs;

namespace Zendenia.UI.Wpf.Dialogs
{
	/// <summary>
	/// Provides the operations required to use specific dialogs.
	/// </summary>
    public class FileDialog : IFileDialog
    {
        #region Private Properties
        /// <summary>
        /// Holds the context of the most recent OpenFilesAsync call; SaveFileAsync does not set it.
        /// </summary>
        private OpenFileDialogContext Context { get; set; }
        #endregion
        #region IFileDialog Members
        /// <summary>
        /// Opens the file(s) for a dialog.
        /// </summary>
        /// <param name="context">Open file dialog context</param>
        public Task OpenFilesAsync(OpenFileDialogContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            Context = context;

            var dialog = new OpenFileDialog();
            InitializeFileDialog(dialog, Context);
            dialog.Multiselect = Context.AllowMultipleSelect;

            // ShowDialog blocks until the dialog closes and returns a nullable bool, so comparing
            // with true treats both false and null as a cancel.
            var result = dialog.ShowDialog();

            if (result == true)
            {
                // Selected names are appended to the existing FileNames list, which is not cleared
                // first, so names from an earlier use of the same context remain; FileName then
                // receives the dialog's single FileName value.
                foreach (var fileName in dialog.FileNames)
                {
                    Context.FileNames.Add(fileName);
                }
                Context.FileName = dialog.FileName;
            }
            else
                Context.FileName = null;

            // The dialog has already closed here, so the returned task is already complete and
            // callers read the outcome from the context.
            return Task.FromResult(true);
        }
        /// <summary>
        /// Saves a file for a dialog.
        /// </summary>
        /// <param name="context">Save file dialog context</param>
        public Task SaveFileAsync(SaveFileDialogContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            var dialog = new SaveFileDialog();
            InitializeFileDialog(dialog, context);
            dialog.CreatePrompt = context.CreatePrompt;
            dialog.OverwritePrompt = context.OverwritePrompt;

            var result = dialog.ShowDialog();

            // As with opening, a cancel clears FileName to null.
            if (result == true)
            {
                context.FileName = dialog.FileName;
            }
            else
                context.FileName = null;

            return Task.FromResult(true);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Runs before ShowDialog, so an invalid filter or folder value throws before any dialog
        /// appears.
        /// </summary>
        private static void InitializeFileDialog(Microsoft.Win32.FileDialog dialog, FileDialogContext context)
        {
            dialog.FileName = context.FileName;
            // Filter must be a "Description|*.ext" filter string; a malformed
            // string makes the Filter setter throw.
            dialog.Filter = context.Filter;
            dialog.DefaultExt = context.DefaultExtension;
            dialog.FilterIndex = context.FilterIndex;
            dialog.CheckPathExists = context.CheckPathExists;
            // With no InitialFolder the dialog keeps its own default starting directory.
            if (context.InitialFolder.HasValue)
            {
                switch (context.InitialFolder.Value)
                {
                    case Zendenia.IO.FolderType.InstalledLocation:
                        // This is the folder of the assembly holding this class, taken from its
                        // file location.
                        dialog.InitialDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        break;
                    case Zendenia.IO.FolderType.LocalApplicationData:
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        break;
                    case Zendenia.IO.FolderType.RoamingApplicationData:
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        break;
                    case Zendenia.IO.FolderType.TemporaryApplicationData:
                        dialog.InitialDirectory = Path.GetTempPath();
                        break;
                    case Zendenia.IO.FolderType.Desktop:
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        break;
                    case Zendenia.IO.FolderType.MyDocuments:
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        break;
                    case Zendenia.IO.FolderType.MyMusic:
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                        break;
                    case Zendenia.IO.FolderType.MyPictures:
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                        break;
                    case Zendenia.IO.FolderType.MyVideos:
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
                        break;
                    // Any FolderType value not listed above throws an ArgumentException.
                    default:
                        throw new ArgumentException("context");
                }
            }
        }
        #endregion
    }
}
