namespace Zendenia.Data
{
	/// <summary>
	/// Stores the data row state and key of a service data row.
	/// </summary>
	public class DataRowContext
	{
		#region Public Properties

		public DataRowState DataRowState { get; set; }
		public string Key { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="DataRowContext"/> class.
		/// </summary>
		public DataRowContext()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="DataRowContext"/> class.
		/// </summary>
		public DataRowContext(DataRowState dataRowState)
		{
			this.DataRowState = dataRowState;
		}

		#endregion
	}
}
