/*
 * A row exposes only its cell format, the same type cells and columns use.
 */
namespace Zendenia.Office
{
	public interface IWorksheetRow
	{
		IWorksheetCellFormat CellFormat { get; }
	}
}
