/*
 * Forwards color, fill and workbook calls to the IExcel given at construction. It adds a file-name
 * overload that opens a read-only stream through the storage manager, then loads from that stream.
 */
using System.IO;
using System.Threading.Tasks;

namespace Zendenia.Office
{
	public class ExcelManager
	{
		#region Change methods

		public object CreateSolidFill(Color color)
		{
			return this.Excel.CreateSolidFill(color);
		}

		public object CreateWorkbookColorInfo(Color color, double tint)
		{
			return this.Excel.CreateWorkbookColorInfo(color, tint);
		}

		public async Task<IWorkbook> LoadWorkbookAsync(Stream stream)
		{
			return await this.Excel.LoadWorkbookAsync(stream).ConfigureAwait(false);
		}

		public async Task<IWorkbook> LoadWorkbookAsync(string fileName)
		{
			// The using block disposes the stream only after the awaited load completes, so the
			// loader reads an open stream throughout.
			using (Stream stream = await this.StorageManager.OpenFileAsync(fileName, Zendenia.IO.FileMode.Open, Zendenia.IO.FileAccess.Read).ConfigureAwait(false))
			{
				return await this.LoadWorkbookAsync(stream).ConfigureAwait(false);
			}
		}

		public async Task<IWorkbook> NewWorkbookAsync(WorkbookFormat format)
		{
			return await this.Excel.NewWorkbookAsync(format).ConfigureAwait(false);
		}

		#endregion

		#region Construction and destruction

		public ExcelManager(IExcel excel)
		{
			this.Excel = excel;
		}

		#endregion

		#region Properties

		public IExcel Excel { get; set; }

		private Zendenia.IO.StorageManager _StorageManager;
		public Zendenia.IO.StorageManager StorageManager
		{
			get
			{
				// While nothing is assigned, each get reads
				// Zendenia.SystemContext.Current.SystemStorageManager afresh rather than caching
				// it; assigning null restores this fallback.
				if (_StorageManager == null)
					return Zendenia.SystemContext.Current.SystemStorageManager;
				return _StorageManager;
			}
			set
			{
				_StorageManager = value;
			}
		}

		#endregion
	}
}
