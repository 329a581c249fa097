/*
 * File formats that NewWorkbookAsync accepts when creating a new workbook.
 */
namespace Zendenia.Office
{
	public enum WorkbookFormat
	{
		Excel97To2003,
		Excel97To2003Template,
		Excel2007,
		Excel2007MacroEnabled,
		Excel2007MacroEnabledTemplate,
		Excel2007Template,
		StrictOpenXml,
	}
}
