/*
 * Holds a path, search pattern and search option, without a details flag.
 */
namespace Zendenia.IO.Data
{
	public class GetNamesContext
	{
		#region Properties

		public string Path { get; set; }
		public string SearchPattern { get; set; }
		public SearchOption SearchOption { get; set; }

		#endregion
	}
}
