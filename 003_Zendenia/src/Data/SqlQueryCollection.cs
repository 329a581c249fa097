namespace Zendenia.Data
{
	using System.Linq;

	/// <summary>
	/// Represents a collection of SqlQuery objects.
	/// </summary>
	public class SqlQueryCollection : System.Collections.ObjectModel.Collection<SqlQuery>
	{
		#region Properties
		
		/// <summary>
		/// Gets or sets a value that indicates whether all queries should be executed using the same transaction.
		/// </summary>
		public bool UseTransaction { get; set; }
		
		#endregion

		#region Methods
		
		/// <summary>
		/// Adds a new SqlQuery object to the SqlQueryCollection.
		/// </summary>
		/// <param name="sql">The SQL query to add.</param>
		/// <param name="parameterValues">An array of parameter values that should be used with the SQL query.</param>
		public void Add(string sql, params object[] parameterValues)
		{
			SqlQuery item;

			item = new SqlQuery();
			// The new query's text starts with sql. The parameter values are handed over in the
			// order given, and with positional placeholders that order has to match the text.
			item.Sql.Append(sql);
			item.AddParameterValues(parameterValues);
			this.Add(item);
		}
		
		#endregion
	}
}
