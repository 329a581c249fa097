/*
 * Font settings of a cell format; ColorInfo is untyped, matching what CreateWorkbookColorInfo
 * returns.
 */
namespace Zendenia.Office
{
	public interface IWorkbookFont
	{
		bool? Bold { get; set; }
		bool? Italic { get; set; }
		int Height { get; set; }
		string Name { get; set; }
		object ColorInfo { get; set; }
	}
}
