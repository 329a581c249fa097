/*
 * Base type holding only a path, which the read and write contexts inherit.
 */
namespace Zendenia.IO.Data
{
	public class ItemContext
	{
		#region Properties

		public string Path { get; set; }

		#endregion
	}
}
