namespace Zendenia.UI.Dialogs
{
	/// <summary>
	/// Defines a dialog box that prompts the user to select a folder.
	/// </summary>
	public class OpenFolderDialogContext
	{
		#region Public Properties

		public string SelectedPath { get; set; }
		/// <summary>
		/// Gets or sets the root folder that the dialog starts from.
		/// </summary>
		public SpecialFolder SpecialFolder { get; set; }
		public bool ShowNewFolderButton { get; set; }

		#endregion
	}
}
