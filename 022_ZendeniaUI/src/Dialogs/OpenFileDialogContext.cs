namespace Zendenia.UI.Dialogs
{
	/// <summary>
	/// Defines a file dialog box that prompts the user to open a file.
	/// </summary>
	public class OpenFileDialogContext : FileDialogContext
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets whether multiple file names can be selected.
		/// </summary>
		public bool AllowMultipleSelect { get; set; }

		#endregion
	}
}
