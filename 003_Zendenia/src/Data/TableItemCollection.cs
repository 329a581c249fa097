using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents the tables of a database.
	/// </summary>
	public class TableItemCollection : Collection<TableItem>
	{
		#region Public Methods

		public TableItem Add(string name, long? rowCount)
		{
			var item = new TableItem() { Name = name, RowCount = rowCount };
			this.Add(item);
			return item;
		}

		#endregion
	}
}
