/*
 * Holds a path, search pattern, search option and load-details flag, all settable.
 */
namespace Zendenia.IO.Data
{
	public class GetItemsContext
	{
		#region Properties

		public string Path { get; set; }
		public string SearchPattern { get; set; }
		public SearchOption SearchOption { get; set; }
		public bool LoadDetails { get; set; }

		#endregion
	}
}
