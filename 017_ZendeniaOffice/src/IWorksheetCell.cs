/*
 * One cell's value, comment and format, with its text readable in a chosen TextFormatMode.
 */
namespace Zendenia.Office
{
	public interface IWorksheetCell
	{
		IWorksheetCellFormat CellFormat { get; }
		string Comment { get; set; }
		bool HasComment { get; }
		object Value { get; set; }

		string GetText();
		string GetText(TextFormatMode textFormatMode);
	}
}
