using System.Collections.Generic;
using System.Text;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents an SQL text together with the values of its parameter placeholders, in the order
	/// the placeholders appear.
	/// </summary>
	public class SqlQuery
	{
		#region Private Fields

		private readonly int _ParameterStartIndex;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the SQL text.
		/// </summary>
		public StringBuilder Sql { get; } = new StringBuilder();
		/// <summary>
		/// Gets the parameter values.
		/// </summary>
		public List<object> ParameterValues { get; } = new List<object>();
		/// <summary>
		/// Gets the parameter name of the provider without its index.
		/// </summary>
		public string ParameterPrefix { get; }
		/// <summary>
		/// Gets the index of the next parameter: the start index plus the values held, so a
		/// query that is appended to another can number its placeholders on from it.
		/// </summary>
		public int NextParameterIndex
		{
			get { return _ParameterStartIndex + this.ParameterValues.Count; }
		}
		/// <summary>
		/// Gets a value that indicates whether the query holds any SQL text.
		/// </summary>
		public bool IsValid
		{
			get { return !string.IsNullOrWhiteSpace(this.Sql.ToString()); }
		}

		#endregion

		#region Constructors

		public SqlQuery()
			: this(null, 0)
		{
		}
		public SqlQuery(string parameterPrefix)
			: this(parameterPrefix, 0)
		{
		}
		public SqlQuery(string parameterPrefix, int parameterStartIndex)
		{
			this.ParameterPrefix = parameterPrefix;
			_ParameterStartIndex = parameterStartIndex;
		}

		#endregion

		#region Public Methods

		public void Append(string sql)
		{
			this.Sql.Append(sql);
		}
		/// <summary>
		/// Appends prefix and sql; a blank sql appends nothing.
		/// </summary>
		public void Append(string sql, string prefix)
		{
			if (string.IsNullOrWhiteSpace(sql))
				return;
			this.Sql.Append(prefix + sql);
		}
		/// <summary>
		/// Appends prefix and the text of the query, and takes over its parameter values; a null
		/// or empty query appends nothing.
		/// </summary>
		public void Append(SqlQuery query, string prefix)
		{
			if (query == null || !query.IsValid)
				return;
			this.Sql.Append(prefix).Append(query.Sql);
			this.AddParameterValues(query.ParameterValues);
		}
		/// <summary>
		/// Appends the valid queries, each in parentheses, joined by the logical operator, and
		/// takes over their parameter values in that order.
		/// </summary>
		public void Append(IEnumerable<SqlQuery> queries, LogicalOperator logicalOperator)
		{
			if (queries == null)
				return;
			var isFirst = true;
			foreach (var query in queries)
			{
				if (query == null || !query.IsValid)
					continue;
				if (!isFirst)
					this.Sql.Append(logicalOperator == LogicalOperator.And ? " AND " : " OR ");
				this.Append(query, "(");
				this.Sql.Append(")");
				isFirst = false;
			}
		}
		public void AddParameterValues(IEnumerable<object> parameterValues)
		{
			if (parameterValues != null)
				this.ParameterValues.AddRange(parameterValues);
		}

		#endregion
	}
}
