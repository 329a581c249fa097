/*
 * A shape that can be shown or hidden, anchored between a top-left and a bottom-right cell.
 */
namespace Zendenia.Office
{
	public interface IWorksheetShape
	{
		bool Visible { get; set; }
		IWorksheetCell BottomRightCornerCell { get; set; }
		IWorksheetCell TopLeftCornerCell { get; set; }
	}
}
