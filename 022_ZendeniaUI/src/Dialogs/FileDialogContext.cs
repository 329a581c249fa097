using System.Collections.Generic;

namespace Zendenia.UI.Dialogs
{
	/// <summary>
	/// Defines the settings and the result of a file dialog box.
	/// </summary>
	public class FileDialogContext
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the selected file name.
		/// </summary>
		public string FileName { get; set; }
		/// <summary>
		/// Gets the selected file names.
		/// </summary>
		public IList<string> FileNames { get; private set; }
		/// <summary>
		/// Gets or sets the file types offered, as "Description|*.ext" pairs joined by "|".
		/// </summary>
		public string Filter { get; set; }
		public string DefaultExtension { get; set; }
		/// <summary>
		/// Gets or sets the 1-based index of the selected filter.
		/// </summary>
		public int FilterIndex { get; set; }
		public bool CheckPathExists { get; set; }
		public Zendenia.IO.FolderType? InitialFolder { get; set; }

		#endregion

		#region Constructors

		public FileDialogContext()
		{
			this.FileNames = new List<string>();
		}

		#endregion
	}
}
