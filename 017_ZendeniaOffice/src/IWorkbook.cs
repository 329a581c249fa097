/*
 * Exposes a workbook's worksheets and writes the whole workbook to a stream asynchronously.
 */
using System.IO;
using System.Threading.Tasks;

namespace Zendenia.Office
{
	public interface IWorkbook
	{
		IWorksheetCollection Worksheets { get; }

		Task SaveAsync(Stream stream);
	}
}
