/*
 * A column's format, visibility and width; SetWidth names its unit explicitly.
 */
namespace Zendenia.Office
{
	public interface IWorksheetColumn
	{
		IWorksheetCellFormat CellFormat { get; }
		bool Hidden { get; set; }
		int Width { get; set; }
		
		void SetWidth(double value, WorksheetColumnWidthUnit units);
	}
}
