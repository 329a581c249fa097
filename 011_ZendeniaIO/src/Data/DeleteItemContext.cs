/*
 * Holds a path and a recursive flag as plain settable properties.
 */
namespace Zendenia.IO.Data
{
	public class DeleteItemContext
	{
		#region Properties

		public string Path { get; set; }
		public bool Recursive { get; set; }

		#endregion
	}
}
