/*
 * A single sheet whose cells are reached by row and column index, either through text and value
 * accessors or as cell, row and column objects carrying formats.
 */
namespace Zendenia.Office
{
	public interface IWorksheet
	{
		IWorksheetDisplayOptions DisplayOptions { get; }
		string Name { get; set; }
		IWorksheetShapeCollection Shapes { get; }

		string GetText(int rowIndex, int columnIndex);
		/// <summary>
		/// The mode picks text as displayed or text that ignores column width.
		/// </summary>
		string GetText(int rowIndex, int columnIndex, TextFormatMode textFormatMode);
		object GetValue(int rowIndex, int columnIndex);
		IWorksheetCell GetWorksheetCell(int rowIndex, int columnIndex);
		IWorksheetColumn GetWorksheetColumn(int columnIndex);
		IWorksheetRow GetWorksheetRow(int rowIndex);
		void MoveToIndex(int index);
		void SetValue(int rowIndex, int columnIndex, object value);
	}
}
