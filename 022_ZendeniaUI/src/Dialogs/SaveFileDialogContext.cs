namespace Zendenia.UI.Dialogs
{
	/// <summary>
	/// Defines a file dialog box that prompts the user to save a file.
	/// </summary>
	public class SaveFileDialogContext : FileDialogContext
	{
		#region Public Properties

		public bool CreatePrompt { get; set; }
		public bool OverwritePrompt { get; set; }

		#endregion
	}
}
