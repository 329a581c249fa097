/*
 * Holds a source path, destination path and delete-existing flag, unvalidated.
 */
namespace Zendenia.IO.Data
{
	public class CopyItemContext
	{
		#region CopyItemContext

		public string SourcePath { get; set; }
		public string DestinationPath { get; set; }
		public bool DeleteExisting { get; set; }

		#endregion
	}
}
