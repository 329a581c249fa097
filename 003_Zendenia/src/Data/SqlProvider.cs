namespace Zendenia.Data
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Threading.Tasks;

	/// <summary>
	/// Provides a basic implementation of the ISqlProvider interface.
	/// </summary>
	public class SqlProvider : ISqlProvider
	{
		#region Properties

		/// <summary>
		/// Gets a value that determines how the names of database objects should be formatted.
		/// </summary>
		public virtual string NameFormat { get { return "[{0}]"; } }
		/// <summary>
		/// Gets a value that determines how a wildcard should be formatted.
		/// </summary>
		public virtual string WildCard { get { return "%"; } }

		#endregion

		#region Methods
		
		/// <summary>
		/// Creates the specified database.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="database">The name of the database.</param>
		/// <param name="exceptionBehavior">An enumerated value that determines whether or not exceptions should be re-thrown.</param>
		/// <returns>The true value if the database was created successfully; otherwise the false value.</returns>
		public virtual Task<bool> CreateDatabaseAsync(string connectionString, string database, SqlExceptionBehavior exceptionBehavior)
		{
			// This base provider does no database work. It always reports that the database was
			// not created, and derived providers override it.
			return Task.FromResult(false);
		}
		/// <summary>
		/// Execute the specified SQL query within the context of the database provided by the specified connection string.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="sqlQuery">The SQL query.</param>
		/// <param name="exceptionBehavior">An enumerated value that determines whether or not exceptions should be re-thrown.</param>
		/// <returns>The number of rows affected by the query.</returns>
		public virtual Task<int> ExecuteNonQueryAsync(string connectionString, string sqlQuery, SqlExceptionBehavior exceptionBehavior)
		{
			// Always reports zero affected rows.
			return Task.FromResult(0);
		}
		/// <summary>
		/// Executes the specified SQL query within the context of the database provided by the specified connection string.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="sqlQuery">The SQL query.</param>
		/// <param name="exceptionBehavior">An enumerated value that determines whether or not exceptions should be re-thrown.</param>
		/// <returns>The first column of the first row returned by the query.</returns>
		public virtual Task<object> ExecuteScalarAsync(string connectionString, string sqlQuery, SqlExceptionBehavior exceptionBehavior)
		{
			return Task.FromResult((object)null);
		}
		/// <summary>
		/// Gets a TableItemCollection that contains TableItem objects that expose details about the tables in the specified database.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="loadRowCount">A value that indicates whether or not the TableItems should contain the number of records.</param>
		/// <param name="exceptionBehavior">An enumerated value that determines whether or not exceptions should be re-thrown.</param>
		/// <returns>A TableItemCollection.</returns>
		public virtual Task<TableItemCollection> GetTablesAsync(string connectionString, bool loadRowCount, SqlExceptionBehavior exceptionBehavior)
		{
			return Task.FromResult(new TableItemCollection());
		}
		/// <summary>
		/// Gets the name of the TABLE JOIN command.
		/// </summary>
		/// <param name="relationType">An enumerated value that specifies the type of the relation.</param>
		public virtual string GetRelationSyntax(RelationType relationType)
		{
			// Every relation type other than Left becomes an inner join.
			if (relationType == RelationType.Left)
				return "LEFT JOIN";
			return "INNER JOIN";
		}
		/// <summary>
		/// Gets a table name using the provider name format.
		/// </summary>
		/// <param name="tableName">The name of the table.</param>
		public virtual string GetTableName(string tableName)
		{
			// A blank name returns null, so callers get no formatted name at all.
			if (string.IsNullOrWhiteSpace(tableName))
				return null;
			return string.Format(CultureInfo.InvariantCulture, NameFormat, tableName);
		}
		/// <summary>
		/// Gets a field name using the provider name format.
		/// </summary>
		/// <param name="tableName">The name of the table that the field belongs to.</param>
		/// <param name="fieldName">The name of the field.</param>
		public virtual string GetFieldName(string tableName, string fieldName)
		{
			if (string.IsNullOrWhiteSpace(fieldName))
				return null;
			
			// A dotted field name overrides the tableName argument, so Orders.Id yields
			// [Orders].[Id] whatever table was passed. Only the first two segments are used.
			if (fieldName.Contains("."))
			{
				var splitArray = fieldName.Split('.');
				tableName = splitArray[0];
				fieldName = splitArray[1];
			}

			// Without a table the field is formatted alone, so Id becomes [Id].
			if (string.IsNullOrWhiteSpace(tableName))
				return string.Format(CultureInfo.InvariantCulture, NameFormat, fieldName);
			return string.Format(CultureInfo.InvariantCulture, NameFormat, tableName) + "." + string.Format(CultureInfo.InvariantCulture, NameFormat, fieldName);
		}
		/// <summary>
		/// Gets a parameter name.
		/// </summary>
		/// <param name="index">The zero-based index of the parameter.</param>
		public virtual string GetParameterName(int? index)
		{
			// Placeholders are positional because the index is ignored. Parameter values must
			// therefore be added in the order their markers appear in the text.
			return "?";
		}
		/// <summary>
		/// Gets a database-compatible value of the specified object.
		/// </summary>
		/// <param name="fieldValue">An object that holds the value.</param>
		/// <param name="valueDataType">An enumerated value that specifies the type of the value.</param>
		public virtual object GetPropertyValue(object fieldValue, DataType valueDataType)
		{
			return fieldValue;
		}
		/// <summary>
		/// Adds wild-card parameter value to a SQL query.
		/// </summary>
		/// <param name="query">The SQL query to add the parameter value to.</param>
		/// <param name="comparisonOperator">An enumerated value that determines how the value should be evaluated.</param>
		/// <param name="value">The value to add to the query.</param>
		public virtual void AddWildCardParameter(SqlQuery query, ComparisonOperator comparisonOperator, string value)
		{
			if (query == null)
				return;
			// Blank values add no parameter at all.
			if (string.IsNullOrWhiteSpace(value))
				return;

			// Like, NotLike, In and NotIn match anywhere, so abc becomes %abc%. StartsWith gives
			// abc% and EndsWith gives %abc. Other operators add nothing here.
			switch (comparisonOperator)
			{
				case ComparisonOperator.Like:
				case ComparisonOperator.NotLike:
				case ComparisonOperator.In:
				case ComparisonOperator.NotIn:
					if (!string.IsNullOrWhiteSpace(value))
						query.ParameterValues.Add(this.WildCard + value + this.WildCard);
					else
						query.ParameterValues.Add(this.WildCard);
					break;
				case ComparisonOperator.StartsWith:
					query.ParameterValues.Add(value + this.WildCard);
					break;
				case ComparisonOperator.EndsWith:
					query.ParameterValues.Add(this.WildCard + value);
					break;
			}
		}
		/// <summary>
		/// Initializes a comparison expression.
		/// </summary>
		/// <param name="query">A query that will contain the SQL statement.</param>
		/// <param name="expression">The name of the database object.</param>
		/// <param name="value">The value.</param>
		/// <param name="comparisonOperator">An enumerated value that determines how the value should be evaluated.</param>
		/// <param name="parameterValue">The value of the parameter. If null is provided, the property value parameter specified by the value argument.</param>
		public virtual void InitializeSqlComparison(SqlQuery query, string expression, string value, ComparisonOperator comparisonOperator, object parameterValue)
		{
			string valueInStringFormat;

			if (query == null)
				return;
			if (string.IsNullOrWhiteSpace(expression))
				return;
			if (string.IsNullOrWhiteSpace(value))
				return;

			// This keeps the caller's text. When a parameter is used, value is replaced by the
			// placeholder, but the original string is still needed to build the wildcard pattern.
			valueInStringFormat = value;
			if (parameterValue != null)
				value = this.GetParameterName(query.NextParameterIndex);
			// A literal "null" becomes an IS NULL or IS NOT NULL test and adds no parameter. After
			// a placeholder has replaced value, this branch is not reached.
			if (value.Equals("null", StringComparison.OrdinalIgnoreCase))
			{
				switch (comparisonOperator)
				{
					case ComparisonOperator.NotEqual:
					case ComparisonOperator.NotLike:
					case ComparisonOperator.NotIn:
					case ComparisonOperator.BitwiseNotEqual:
						query.Sql.Append(expression + " IS NOT " + "NULL");
						break;
					default:
						query.Sql.Append(expression + " IS " + "NULL");
						break;

				}
				return;
			}

			switch (comparisonOperator)
			{
				case ComparisonOperator.BitwiseEqual:
					// For a literal value, BitwiseEqual checks that all of its bits are set in the
					// expression, and BitwiseNotEqual checks that none are.
					query.Sql.Append(expression + " & " + value + " = " + value);
					if (parameterValue != null)
						query.ParameterValues.Add(parameterValue);
					break;
				case ComparisonOperator.BitwiseNotEqual:
					query.Sql.Append(expression + " & " + value + " = 0");
					break;
				case ComparisonOperator.NotEqual:
					query.Sql.Append(expression + " <> " + value);
					break;
				case ComparisonOperator.LessThan:
					query.Sql.Append(expression + " < " + value);
					break;
				case ComparisonOperator.LessThanOrEqual:
					query.Sql.Append(expression + " <= " + value);
					break;
				case ComparisonOperator.GreaterThan:
					query.Sql.Append(expression + " > " + value);
					break;
				case ComparisonOperator.GreaterThanOrEqual:
					query.Sql.Append(expression + " >= " + value);
					break;
				case ComparisonOperator.Like:
				case ComparisonOperator.StartsWith:
				case ComparisonOperator.EndsWith:
				case ComparisonOperator.In:
					// Text matching always uses LIKE, including In. The wildcard-wrapped string is
					// bound instead of parameterValue, which is cleared so the final add below
					// skips it.
					query.Sql.Append(expression + " " + "LIKE" + " " + value);
					if (parameterValue != null)
					{
						this.AddWildCardParameter(query, comparisonOperator, valueInStringFormat);
						parameterValue = null;
					}
					break;
				case ComparisonOperator.NotLike:
				case ComparisonOperator.NotIn:
					// NotLike and NotIn use NOT LIKE. The parameter is bound the same way as in
					// the LIKE branch.
					query.Sql.Append(expression + " " + "NOT" + " " + "LIKE" + " " + value);
					if (parameterValue != null)
					{
						this.AddWildCardParameter(query, comparisonOperator, valueInStringFormat);
						parameterValue = null;
					}
					break;
				default:
					query.Sql.Append(expression + " = " + value);
					break;
			}
			// Operators outside the LIKE family bind parameterValue unchanged, after the text that
			// holds its placeholder.
			if (parameterValue != null)
				query.ParameterValues.Add(parameterValue);
		}
		/// <summary>
		/// Initializes a DELETE statement.
		/// </summary>
		/// <param name="query">A query that will contain the SQL statement.</param>
		/// <param name="tableName">The name of the table to delete data from.</param>
		/// <param name="whereQuery">An object that contains the the WHERE syntax to use when deleting data.</param>
		/// <param name="relations">A collection that contains detail about the relations between database objects.</param>
		/// <param name="orderBySql">The ORDER BY syntax to use when deleting data.</param>
		/// <param name="rowStartIndex">The zero-based index of the first row to delete.</param>
		/// <param name="rowCount">The number of rows to delete.</param>
		public virtual void InitializeSqlDelete(SqlQuery query, string tableName, SqlQuery whereQuery, RelationItemCollection relations, string orderBySql, int? rowStartIndex, int? rowCount)
		{
			// A null query or a blank table name leaves the query untouched. Otherwise clauses are
			// appended in SQL order: target, joins, WHERE and ORDER BY.
			if (query == null)
				return;
			if (string.IsNullOrWhiteSpace(tableName))
				return;

			//DELETE
			query.Append("DELETE" + " " + (rowCount > 0 ? "TOP (" + rowCount.ToString() + ") " : "") + this.GetTableName(tableName) + " ");

			//JOINS
			InitializeSqlRelations(query, relations);

			//WHERE
			query.Append(whereQuery, " WHERE ");

			//ORDER BY
			query.Append(orderBySql, " ORDER BY ");
		}
		/// <summary>
		/// Initializes a SELECT statement.
		/// </summary>
		/// <param name="query">A query that will contain the SQL statement.</param>
		/// <param name="tableName">The name of the table to select data from.</param>
		/// <param name="whereQuery">An object that contains the the WHERE syntax to use when selecting data.</param>
		/// <param name="relations">A collection that contains detail about the relations between database objects.</param>
		/// <param name="orderBySql">The ORDER BY syntax to use when selecting data.</param>
		/// <param name="rowStartIndex">The zero-based index of the first row to select.</param>
		/// <param name="rowCount">The number of rows to select.</param>
		/// <param name="fieldNames">A string that contains a comma separated list of fields that should be retrieved.</param>
		public virtual void InitializeSqlSelect(SqlQuery query, string tableName, SqlQuery whereQuery, RelationItemCollection relations, string orderBySql, int? rowStartIndex, int? rowCount, string fieldNames)
		{
			if (query == null)
				return;
			if (string.IsNullOrWhiteSpace(tableName))
				return;
			// Nothing is written without both a table and a field list. Paging text goes between
			// SELECT DISTINCT and the fields.
			if (string.IsNullOrWhiteSpace(fieldNames))
				return;

			//SELECT
			query.Append("SELECT" + " " + "DISTINCT");

			//LIMIT
			InitializeSqlPaging(query, rowStartIndex, rowCount);

			//FIELDS
			query.Append(" " + fieldNames + " " + "FROM" + " " + this.GetTableName(tableName) + " ");

			//JOINS
			InitializeSqlRelations(query, relations);

			//WHERE
			query.Append(whereQuery, " WHERE ");

			//ORDER BY
			query.Append(orderBySql, " ORDER BY ");
		}
		/// <summary>
		/// Initializes a SELECT statement that returns the number of results of a given search.
		/// </summary>
		/// <param name="query">A query that will contain the SQL statement.</param>
		/// <param name="tableName">The name of the table.</param>
		/// <param name="whereQuery">An object that contains the the WHERE syntax to use when selecting the result.</param>
		/// <param name="relations">A collection that contains detail about the relations between database objects.</param>
		public virtual void InitializeSqlSelectCount(SqlQuery query, string tableName, SqlQuery whereQuery, RelationItemCollection relations)
		{
			if (query == null)
				return;
			if (string.IsNullOrWhiteSpace(tableName))
				return;

			//SELECT
			query.Append("SELECT COUNT(*) FROM ");

			// With joins, rows are first de-duplicated in a nested DISTINCT select over the main
			// table's columns. This stops a join that multiplies rows from inflating the count.
			if (relations != null && relations.Count > 0)
			{
				//NESTED QUERY
				query.Append("(SELECT DISTINCT" + " " + this.GetTableName(tableName) + ".* " + "FROM" + " " + this.GetTableName(tableName) + " ");

				//JOINS
				InitializeSqlRelations(query, relations);

				//WHERE
				query.Append(whereQuery, " WHERE ");

				// The derived table needs an alias, here A, to be valid in the FROM clause.
				query.Append(")" + " AS" + " " + "A");
			}
			else
			{
				// Without joins the table is counted directly.
				query.Append(GetTableName(tableName));

				//WHERE
				query.Append(whereQuery, " WHERE ");
			}
		}
		/// <summary>
		/// Initializes a subset of the query that specifies which rows of a result to select.
		/// </summary>
		/// <param name="query">A query that will contain the SQL statement.</param>
		/// <param name="rowStartIndex">The zero-based index of the first row to select.</param>
		/// <param name="rowCount">The number of rows to select.</param>
		public virtual void InitializeSqlPaging(SqlQuery query, int? rowStartIndex, int? rowCount)
		{
			if (query == null)
				return;
			// A null, zero or negative count adds no limit. A count of 10 appends " TOP 10".
			if (rowCount > 0)
				query.Append(" TOP " + rowCount.ToString());
		}
		/// <summary>
		/// Initializes a subset of the query that specifies how related database objects should be joined.
		/// </summary>
		/// <param name="query">A query that will contain the SQL statement.</param>
		/// <param name="relations">A collection that contains detail about the relations between database objects.</param>
		public virtual void InitializeSqlRelations(SqlQuery query, RelationItemCollection relations)
		{
			if (query == null)
				return;
			if (relations == null)
				return;

			// Each relation produces text like LEFT JOIN [Orders] [o] ON
			// [c].[Id]=[o].[CustomerId]. A related expression takes precedence over the table name
			// and is wrapped in parentheses as a derived table.
			foreach (var relation in relations)
			{
				//RELATION TYPE
				query.Append(this.GetRelationSyntax(relation.RelationType) + " ");

				//TABLE NAME
				if (!string.IsNullOrWhiteSpace(relation.RelatedExpression))
					query.Append("(" + relation.RelatedExpression + ") ");
				else
					query.Append(this.GetTableName(relation.RelatedTableName) + " ");

				//TABLE ALIAS
				if (!string.IsNullOrWhiteSpace(relation.RelatedAlias))
					query.Append(this.GetTableName(relation.RelatedAlias) + " ");

				query.Append("ON" + " ");

				// Field pairs are joined with AND. The source side is qualified with SourceAlias
				// and the related side with RelatedAliasResolved.
				for (int i = 0, n = relation.Fields.Count; i < n; i++)
				{
					var item = relation.Fields[i];

					if (i > 0)
						query.Append(" " + "AND" + " ");
					query.Append(this.GetFieldName(relation.SourceAlias, item.SourceFieldName) + "=" + this.GetFieldName(relation.RelatedAliasResolved, item.RelatedFieldName));
				}
			}
		}
		
		#endregion
	}
}
