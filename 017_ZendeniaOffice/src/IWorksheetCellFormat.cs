/*
 * Fill is untyped and takes what IExcel.CreateSolidFill returns; WrapText is nullable.
 */
namespace Zendenia.Office
{
	public interface IWorksheetCellFormat
	{
		object Fill { get; set; }
		IWorkbookFont Font { get; }
		bool? WrapText { get; set; }
	}
}
