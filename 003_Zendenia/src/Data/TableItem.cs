namespace Zendenia.Data
{
	/// <summary>
	/// Represents a table of a database.
	/// </summary>
	public class TableItem
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the name of the table.
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Gets or sets the number of rows; null when they were not counted.
		/// </summary>
		public long? RowCount { get; set; }

		#endregion
	}
}
