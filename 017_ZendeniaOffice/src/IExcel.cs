/*
 * Abstracts the spreadsheet engine that ExcelManager forwards its color, fill, load and
 * new-workbook calls to.
 */
using System.IO;
using System.Threading.Tasks;

namespace Zendenia.Office
{
	public interface IExcel
	{
		object CreateWorkbookColorInfo(Color color, double tint);
		object CreateSolidFill(Color color);
		Task<IWorkbook> LoadWorkbookAsync(Stream stream);
		Task<IWorkbook> NewWorkbookAsync(WorkbookFormat format);
	}
}
