/*
 * Holds a path and a flag for loading details, with no validation.
 */
namespace Zendenia.IO.Data
{
	public class GetItemContext
	{
		#region Properties

		public string Path { get; set; }
		public bool LoadDetails { get; set; }

		#endregion
	}
}
