/*
 * Lets the user pick a text file through the shared dialog manager, then either writes a
 * serialized object to it or reads its whole text back.
 */
using System;
using System.Threading.Tasks;
using Zendenia.UI;
using Zendenia.UI.Dialogs;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI
{
	public static class ViewModelManager
	{
		#region Methods

		/// <summary>
		/// A blank path from the dialog, as after a cancel, writes nothing; any failure in the
		/// dialog, the serialization or the write is shown as an error message instead of being
		/// thrown.
		/// </summary>
		public static async Task ExportSettingsAsync(string fileName, object value)
		{
			Task task = null;
			try
			{
				SaveFileDialogContext filterContext = new SaveFileDialogContext();
				filterContext.DefaultExtension = ".txt";
				filterContext.FileName = fileName;
				filterContext.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
				filterContext.InitialFolder = Zendenia.IO.FolderType.MyDocuments;
				fileName = await Zendenia.UI.SystemContext.Current.DialogManager.SaveFileAsync(filterContext);
				if (!string.IsNullOrWhiteSpace(fileName))
				{
					string fileContent = Zendenia.Serialization.SerializerManager.Current.SerializeObject(value, Zendenia.Serialization.Formatting.Indented);
					await Zendenia.SystemContext.Current.SystemStorageManager.WriteAllTextAsync(fileName, fileContent);
				}
			}
			catch (Exception ex)
			{
				// The error dialog's task is kept here and awaited after the catch block ends.
				task = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
			}
			if (task != null)
				await task;
		}
		/// <summary>
		/// Returns the file text, or null when no file is chosen; read errors propagate to the
		/// caller.
		/// </summary>
		public static async Task<string> ImportSettingsAsync()
		{
			OpenFileDialogContext filterContext = new OpenFileDialogContext();
			filterContext.DefaultExtension = ".txt";
			filterContext.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			filterContext.InitialFolder = Zendenia.IO.FolderType.MyDocuments;
			var fileName = await Zendenia.UI.SystemContext.Current.DialogManager.OpenFileAsync(filterContext);
			if (!string.IsNullOrWhiteSpace(fileName))
				return await Zendenia.SystemContext.Current.SystemStorageManager.ReadAllTextAsync(fileName);
			return null;
		}

		#endregion
	}
}
