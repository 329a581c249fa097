using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Zendenia.Serialization;

namespace Zendenia.Data
{
	/// <summary>
	/// Represent a SQL manager.
	/// </summary>
	public class SqlManager
	{
		#region Properties

		/// <summary>
		/// A generic SQL provider.
		/// </summary>
		public ISqlProvider SqlProvider { get; set; }
		#endregion

		#region Constructors

		/// <summary>
		/// Create a new instance.
		/// </summary>
		/// <param name="sqlProvider">The data source connection provider.</param>
		public SqlManager(ISqlProvider sqlProvider)
		{
			// Every method dereferences the provider, so it must be set before any call.
			this.SqlProvider = sqlProvider;
		}

		#endregion

		#region Asynchronous methods

		/// <summary>
		/// Create a database.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="database">The database in in the connection string.</param>
		/// <param name="exceptionBehavior">Determine how exceptions are handled.</param>
		/// <returns>True of successful, otherwise false.</returns>
		public async Task<bool> CreateDatabaseAsync(string connectionString, string database, SqlExceptionBehavior exceptionBehavior)
		{
			// ConfigureAwait(false) avoids resuming on the caller's captured context after the
			// provider call.
			return await this.SqlProvider.CreateDatabaseAsync(connectionString, database, exceptionBehavior).ConfigureAwait(false);
		}
		/// <summary>
		/// Execute a query without a result.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="sqlQuery">The SQL query.</param>
		/// <param name="exceptionBehavior">Determine how exceptions are handled.</param>
		/// <returns>The result returned by the provider.</returns>
		public async Task<int> ExecuteNonQueryAsync(string connectionString, string sqlQuery, SqlExceptionBehavior exceptionBehavior)
		{
			return await this.SqlProvider.ExecuteNonQueryAsync(connectionString, sqlQuery, exceptionBehavior).ConfigureAwait(false);
		}
		/// <summary>
		/// Execute a query that returns a single value.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="sqlQuery">The SQL query.</param>
		/// <param name="exceptionBehavior">Determine how exceptions are handled.</param>
		/// <returns>The first column of the first row.</returns>
		public async Task<object> ExecuteScalarAsync(string connectionString, string sqlQuery, SqlExceptionBehavior exceptionBehavior)
		{
			return await this.SqlProvider.ExecuteScalarAsync(connectionString, sqlQuery, exceptionBehavior).ConfigureAwait(false);
		}
		/// <summary>
		/// Get a list of all tables.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="loadRowCount">True to load the row count, otherwise false.</param>
		/// <param name="exceptionBehavior">Determine how exceptions are handled.</param>
		/// <returns>A collection of TableItems.</returns>
		public async Task<TableItemCollection> GetTablesAsync(string connectionString, bool loadRowCount, SqlExceptionBehavior exceptionBehavior)
		{
			return await this.SqlProvider.GetTablesAsync(connectionString, loadRowCount, exceptionBehavior).ConfigureAwait(false);
		}

		#endregion

		#region Non-asynchronous methods

		/// <summary>
		/// Get a SQL comparison.
		/// </summary>
		/// <param name="expression">Expression for the comparison.</param>
		/// <param name="value">Value for the comparison.</param>
		/// <param name="comparisonOperator">The comparison operator.</param>
		/// <returns>The SQL comparison.</returns>
		public string GetSqlComparison(string expression, string value, ComparisonOperator comparisonOperator)
		{
			SqlQuery query;

			// The comparison is built in a temporary query, and only its text is returned.
			query = new SqlQuery(this.SqlProvider.GetParameterName(null));
			this.SqlProvider.InitializeSqlComparison(query, expression, value, comparisonOperator, null);
			return query.Sql.ToString();
		}
		/// <summary>
		/// Get a SQL comparison for an array.
		/// </summary>
		/// <param name="expression">Expression for the comparison.</param>
		/// <param name="value">Value for the comparison.</param>
		/// <param name="comparisonOperator">The comparison operator.</param>
		/// <returns>The SQL comparison.</returns>
		public string GetSqlComparisonArray(string expression, string value, ComparisonOperator comparisonOperator)
		{
			var sql = new StringBuilder();

			InitializeSqlComparisonArray(sql, expression, value, comparisonOperator);
			return sql.ToString();
		}
		/// <summary>
		/// Serialize a value as a SQL value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="valueDataType">The datatype of the value.</param>
		/// <returns>The serialized value.</returns>
		public string GetSqlValue(object value, DataType valueDataType)
		{
			// A null value becomes NULL for every data type. Values that fail the conversion below
			// also become NULL.
			if (value == null)
			{
				return "NULL";
			}
			switch (valueDataType)
			{
				case DataType.Boolean:
					var boolableNullableValue = value.ToNullableBoolean();
					if (boolableNullableValue.HasValue)
					{
						return SerializerManager.Current.Serialize(boolableNullableValue.Value);
					}
					else
					{
						return "NULL";
					}
				case DataType.Byte:
					var byteableNullableValue = value.ToNullableByte();
					if (byteableNullableValue.HasValue)
					{
						return SerializerManager.Current.Serialize(byteableNullableValue.Value);
					}
					else
					{
						return "NULL";
					}
				case DataType.DateTime:
					var dateTimableNullableValue = value.ToNullableDateTime();
					if (dateTimableNullableValue.HasValue)
					{
						// Date and time values are wrapped in quotes. Numeric types below are
						// emitted unquoted.
						return "'" + SerializerManager.Current.Serialize(dateTimableNullableValue.Value) + "'";
					}
					else
					{
						return "NULL";
					}
				case DataType.DateTimeOffset:
					var dateTimeOffsetableNullableValue = value.ToNullableDateTimeOffset();
					if (dateTimeOffsetableNullableValue.HasValue)
					{
						return "'" + SerializerManager.Current.Serialize(dateTimeOffsetableNullableValue.Value) + "'";
					}
					else
					{
						return "NULL";
					}
				case DataType.Decimal:
					var decimalableNullableValue = value.ToNullableDecimal();
					if (decimalableNullableValue.HasValue)
					{
						return SerializerManager.Current.Serialize(decimalableNullableValue.Value);
					}
					else
					{
						return "NULL";
					}
				case DataType.Double:
					var doubleableNullableValue = value.ToNullableDouble();
					if (doubleableNullableValue.HasValue)
					{
						return SerializerManager.Current.Serialize(doubleableNullableValue.Value);
					}
					else
					{
						return "NULL";
					}
				case DataType.Int16:
					var int16ableNullableValue = value.ToNullableInt16();
					if (int16ableNullableValue.HasValue)
					{
						return SerializerManager.Current.Serialize(int16ableNullableValue.Value);
					}
					else
					{
						return "NULL";
					}
				case DataType.Int32:
					var int32ableNullableValue = value.ToNullableInt32();
					if (int32ableNullableValue.HasValue)
					{
						return SerializerManager.Current.Serialize(int32ableNullableValue.Value);
					}
					else
					{
						return "NULL";
					}
				case DataType.Int64:
					var int64ableNullableValue = value.ToNullableInt64();
					if (int64ableNullableValue.HasValue)
					{
						return SerializerManager.Current.Serialize(int64ableNullableValue.Value);
					}
					else
					{
						return "NULL";
					}
				case DataType.Object:
					// Object values are serialized, then single quotes are doubled inside a quoted
					// literal. For example, O'Brien becomes 'O''Brien'.
					return "'" + SerializerManager.Current.SerializeObject(value).Replace("'", "''") + "'";
				case DataType.Single:
					var singleableNullableValue = value.ToNullableSingle();
					if (singleableNullableValue.HasValue)
					{
						return SerializerManager.Current.Serialize(singleableNullableValue.Value);
					}
					else
					{
						return "NULL";
					}
				case DataType.TimeSpan:
					var timeSpanableNullableValue = value.ToNullableTimeSpan();
					if (timeSpanableNullableValue.HasValue)
					{
						return SerializerManager.Current.Serialize(timeSpanableNullableValue.Value);
					}
					else
					{
						return "NULL";
					}
				case DataType.Guid:
					var guidableNullableValue = value.ToNullableGuid();
					if (guidableNullableValue.HasValue)
					{
						// Guids are emitted as quoted literals.
						return "'" + SerializerManager.Current.Serialize(guidableNullableValue.Value) + "'";
					}
					else
					{
						return "NULL";
					}
				case DataType.Char:
				case DataType.String:
				case DataType.Xml:
					// Char, String and Xml become quoted literals with each single quote doubled.
					// For example, it's becomes 'it''s'. A null conversion result becomes ''.
					return "'" + ObjectExtension.ToString(value, string.Empty).Replace("'", "''") + "'";
				case DataType.Binary:
					// Only an actual byte[] is serialized. Any other object becomes NULL.
					var binaryValue = value as byte[];
					if (binaryValue != null)
					{
						return SerializerManager.Current.Serialize(binaryValue);
					}
					else
					{
						return "NULL";
					}
				default:
					// Data types without a case here throw instead of emitting a guess.
					throw new NotImplementedException(valueDataType.ToString() + " not implemented!");
			}
		}
		public string GetSqlValueArray(Array items, DataType valueDataType, bool ignoreNullValues)
		{
			StringBuilder sql;

			sql = new StringBuilder();
			InitializeSqlValueArray(sql, items, valueDataType, ignoreNullValues);
			return sql.ToString();
		}
		/// <summary>
		/// Convert a filter to an SQL WHERE clause.
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <returns>An SQL WHERE clause.</returns>
		public string GetSqlWhere(IFilterItem filter)
		{
			if (filter == null)
			{
				return null;
			}
			else
			{
				var subFilters = filter.GetSubFilters();
				if (subFilters == null)
				{
					if (filter.ValueIsArray)
					{
						// Null elements are dropped from the IN list.
						var values = this.GetSqlValueArray(filter.Value as System.Array, filter.ValueDataType, true);
						return this.GetSqlComparisonArray(filter.FieldName, values, filter.ComparisonOperator);
					}
					else
					{
						var value2 = this.GetSqlValue(filter.Value, filter.ValueDataType);
						return this.GetSqlComparison(filter.FieldName, value2, filter.ComparisonOperator);
					}
				}
				else
				{
					// An empty group produces null, meaning no condition.
					if (subFilters.Count == 0)
					{
						return null;
					}
					else if (subFilters.Count == 1)
					{
						// A single sub-filter is returned without extra parentheses.
						return this.GetSqlWhere(subFilters.First());
					}
					else
					{
						var sql = new StringBuilder();
						foreach (var item in subFilters)
						{
							string subSql = this.GetSqlWhere(item);
							// Sub-filters that render to nothing are skipped, so no stray operator
							// is emitted. If all are empty, the result is an empty string.
							if (!string.IsNullOrWhiteSpace(subSql))
							{
								if (sql.Length > 0)
								{
									if (filter.LogicalOperator == LogicalOperator.And)
									{
										sql.Append(" AND ");
									}
									else
									{
										sql.Append(" OR ");
									}
								}
								// Each sub-clause is wrapped in parentheses, so nested AND and OR
								// groups keep their meaning when joined.
								sql.Append("(" + subSql + ")");
							}
						}
						return sql.ToString();
					}
				}
			}
		}
		/// <summary>
		/// Convert a filter to an SQL WHERE query.
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <param name="tableName">The table name.</param>
		/// <returns>An SQL WHERE query.</returns>
		public SqlQuery GetSqlWhereQuery(IFilterItem filter, string tableName)
		{
			return this.GetSqlWhereQuery(filter, tableName, 0);
		}
		SqlQuery GetSqlWhereQuery(IFilterItem filter, string tableName, int parameterStartIndex)
		{
			var query = new SqlQuery(this.SqlProvider.GetParameterName(null), parameterStartIndex);
			return this.GetSqlWhereQuery(filter, tableName, query);
		}
		SqlQuery GetSqlWhereQuery(IFilterItem filter, string tableName, SqlQuery query)
		{
			this.InitializeSqlWhereQuery(query, filter, tableName);
			return query;
		}
		/// <summary>
		/// Get an SQL ORDER BY clause.
		/// </summary>
		/// <param name="sortItem">The sort order.</param>
		/// <param name="tableName">The table name.</param>
		/// <returns>An SQL ORDER BY clause.</returns>
		public string GetSqlOrderBy(ISortItem sortItem, string tableName)
		{
			if (sortItem == null)
			{
				return null;
			}
			// Sort items without a field name contribute nothing.
			if (string.IsNullOrWhiteSpace(sortItem.FieldName))
			{
				return null;
			}
			if (sortItem.Ascending)
			{
				return this.GetFieldName(tableName, sortItem.FieldName);
			}
			else
			{
				// Only descending order is written explicitly. Ascending relies on the SQL
				// default.
				return this.GetFieldName(tableName, sortItem.FieldName) + " desc";
			}
		}
		/// <summary>
		/// Convert sort order to an SQL ORDER BY clause.
		/// </summary>
		/// <param name="sortItems">The collection of sort orders.</param>
		/// <param name="tableName">The table name.</param>
		/// <returns>An SQL ORDER BY clause.</returns>
		public string GetSqlOrderBy(IEnumerable<ISortItem> sortItems, string tableName)
		{
			if (sortItems == null)
			{
				return null;
			}
			// Null or empty sort lists both produce null instead of an empty string.
			if (!sortItems.Any())
			{
				return null;
			}

			var sql = new StringBuilder();
			foreach (var item in sortItems)
			{
				string subSql = this.GetSqlOrderBy(item, tableName);
				if (!string.IsNullOrWhiteSpace(subSql))
				{
					if (sql.Length > 0)
					{
						// Sort terms are joined by commas, and items that render to nothing are
						// skipped.
						sql.Append(",");
					}
					sql.Append(subSql);
				}
			}
			return sql.ToString();
		}
		/// <summary>
		/// Get an SQL DELETE query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="filter">The filter to apply to the query.</param>
		/// <param name="sortItems">The sort orders to apply to the query.</param>
		/// <param name="rowStartIndex">The index of the first row to return.</param>
		/// <param name="rowCount">The number of rows to return.</param>
		/// <returns>An SQL DELETE query.</returns>
		public SqlQuery GetSqlDeleteQuery(string tableName, IFilterItem filter, IEnumerable<ISortItem> sortItems, int? rowStartIndex, int? rowCount)
		{
			return this.GetSqlDeleteQuery(tableName, filter, sortItems, rowStartIndex, rowCount, null);
		}
		/// <summary>
		/// Get an SQL DELETE query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="filter">The filter to apply to the query.</param>
		/// <param name="sortItems">The sort orders to apply to the query.</param>
		/// <param name="rowStartIndex">The index of the first row to return.</param>
		/// <param name="rowCount">The number of rows to return.</param>
		/// <param name="relations">The relations to apply.</param>
		/// <returns>An SQL DELETE query.</returns>
		public SqlQuery GetSqlDeleteQuery(string tableName, IFilterItem filter, IEnumerable<ISortItem> sortItems, int? rowStartIndex, int? rowCount, RelationItemCollection relations)
		{
			var query = new SqlQuery(this.SqlProvider.GetParameterName(null));
			// A blank table name produces an empty query instead of SQL.
			if (string.IsNullOrWhiteSpace(tableName))
			{
				return query;
			}

			// The delete filter and sort are never qualified with the table name.
			var whereQuery = this.GetSqlWhereQuery(filter, null);
			var orderBy = this.GetSqlOrderBy(sortItems, null);
			this.SqlProvider.InitializeSqlDelete(query, tableName, whereQuery, relations, orderBy, rowStartIndex, rowCount);
			return query;
		}
		/// <summary>
		/// Get an SQL DELETE query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="fields">The field information to use in the query.</param>
		/// <param name="item">The item to use in the query.</param>
		/// <param name="itemType">The item type to use in the query.</param>
		/// <returns>An SQL DELETE query.</returns>
		public SqlQuery GetSqlDeleteQuery(string tableName, IEnumerable<FieldItem> fields, object item, Type itemType)
		{
			Filter<int> filterItem;

			// If fields or item is null, a null filter is passed on.
			if (fields == null || item == null)
			{
				filterItem = null;
			}
			else
			{
				if (itemType == null)
				{
					// When no type is given, the runtime type of the item is used for property
					// lookup.
					itemType = item.GetType();
				}

				filterItem = new Filter<int>();
				System.Reflection.PropertyInfo propertyInfo;
				object value;
				foreach (var field in fields)
				{
					// Only primary key fields that map to a property on the item type become
					// equality conditions.
					if (field.IsPrimaryKey)
					{
						propertyInfo = SystemContext.Current.CodeManager.GetProperty(itemType, field.FieldName);
						if (propertyInfo != null)
						{
							value = this.GetPropertyValue(item, propertyInfo, field.ValueDataType);
							filterItem.AddCustomFilterItem(field.FieldName, ComparisonOperator.Equal, value, field.ValueDataType);
						}
					}
				}
			}
			return this.GetSqlDeleteQuery(tableName, filterItem, null, null, null);
		}
		/// <summary>
		/// Get an SQL INSERT query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="fields">The field information to use in the query.</param>
		/// <param name="item">The item to use in the query.</param>
		/// <param name="itemType">The item type to use in the query.</param>
		/// <returns>An SQL INSERT query.</returns>
		public SqlQuery GetSqlInsertQuery(string tableName, IEnumerable<FieldItem> fields, object item, Type itemType)
		{
			var query = new SqlQuery(this.SqlProvider.GetParameterName(null));
			if (string.IsNullOrWhiteSpace(tableName))
			{
				return query;
			}
			if (fields == null)
			{
				return query;
			}
			if (item == null)
			{
				return query;
			}
			if (itemType == null)
			{
				itemType = item.GetType();
			}

			string fieldNameSql = string.Empty;
			string valueSql = string.Empty;
			int index = 0;
			System.Reflection.PropertyInfo propertyInfo;
			object value;
			foreach (var field in fields)
			{
				// Generated fields are left out because the database supplies their values.
				// Properties not found on the item type are also skipped.
				if (!field.IsGenerated)
				{
					propertyInfo = SystemContext.Current.CodeManager.GetProperty(itemType, field.FieldName);
					if (propertyInfo != null)
					{
						if (index > 0)
						{
							fieldNameSql += ",";
						}
						fieldNameSql += this.SqlProvider.GetFieldName(null, field.FieldName);
						if (index > 0)
						{
							valueSql += ",";
						}
						// The placeholder number and the position in ParameterValues advance
						// together through index. Only fields that are actually emitted count
						// towards it.
						valueSql += this.SqlProvider.GetParameterName(index);
						value = this.GetPropertyValue(item, propertyInfo, field.ValueDataType);
						query.ParameterValues.Add(value);
						index++;
					}
				}
			}
			// If no column qualifies, the query is returned empty rather than as an INSERT with no
			// columns.
			if (index == 0)
			{
				return query;
			}

			query.Append("INSERT INTO " + this.SqlProvider.GetTableName(tableName) + "(" + fieldNameSql + ") VALUES(" + valueSql + ")");
			return query;
		}
		/// <summary>
		/// Get an SQL INSERT query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="fields">The collection of fields to use in the query.</param>
		/// <param name="fieldValues">The collection of field values to use in the query.</param>
		/// <returns>An SQL INSERT query.</returns>
		public SqlQuery GetSqlInsertQuery(string tableName, IEnumerable<FieldItem> fields, IDictionary<string, object> fieldValues)
		{
			var query = new SqlQuery(this.SqlProvider.GetParameterName(null));
			if (string.IsNullOrWhiteSpace(tableName))
			{
				return query;
			}
			if (fields == null)
			{
				return query;
			}
			if (fieldValues == null)
			{
				return query;
			}

			string fieldNameSql = string.Empty;
			string valueSql = string.Empty;
			int index = 0;
			object fieldValue;
			foreach (var field in fields)
			{
				// Only fields that have an entry in the dictionary and are not generated are
				// inserted. A key present with a null value is still included.
				if (!field.IsGenerated && fieldValues.ContainsKey(field.FieldName))
				{
					if (index > 0)
					{
						fieldNameSql += ",";
					}
					fieldNameSql += this.SqlProvider.GetFieldName(null, field.FieldName);
					if (index > 0)
					{
						valueSql += ",";
					}
					// The index counts only emitted columns, so placeholder numbers stay
					// contiguous even when fields are skipped.
					valueSql += this.SqlProvider.GetParameterName(index);
					fieldValue = fieldValues[field.FieldName];
					query.ParameterValues.Add(fieldValue);
					index++;
				}
			}
			// If no column qualifies, the query is returned empty rather than as an INSERT with no
			// columns.
			if (index == 0)
			{
				return query;
			}

			query.Append("INSERT INTO " + this.SqlProvider.GetTableName(tableName) + "(" + fieldNameSql + ") VALUES(" + valueSql + ")");
			return query;
		}
		/// <summary>
		/// Get an SQL SELECT query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="fields">The fields to return from the query.</param>
		/// <param name="filter">The filter to apply to the query.</param>
		/// <param name="sortItems">The sort orders to apply to the query.</param>
		/// <param name="rowStartIndex">The index of the first row to return.</param>
		/// <param name="rowCount">The number of rows to return.</param>
		/// <returns>An SQL SELECT query.</returns>
		public SqlQuery GetSqlSelectQuery(string tableName, IEnumerable<FieldItem> fields, IFilterItem filter, IEnumerable<ISortItem> sortItems, int? rowStartIndex, int? rowCount)
		{
			return this.GetSqlSelectQuery(tableName, fields, filter, sortItems, rowStartIndex, rowCount, null);
		}
		/// <summary>
		/// Get an SQL SELECT query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="fields">The fields to return from the query.</param>
		/// <param name="filter">The filter to apply to the query.</param>
		/// <param name="sortItems">The sort orders to apply to the query.</param>
		/// <param name="rowStartIndex">The index of the first row to return.</param>
		/// <param name="rowCount">The number of rows to return.</param>
		/// <param name="relations">The relations to apply.</param>
		/// <returns>An SQL SELECT query.</returns>
		public SqlQuery GetSqlSelectQuery(string tableName, IEnumerable<FieldItem> fields, IFilterItem filter, IEnumerable<ISortItem> sortItems, int? rowStartIndex, int? rowCount, RelationItemCollection relations)
		{
			var query = new SqlQuery(this.SqlProvider.GetParameterName(null));
			// Without fields there is nothing to select, so the empty query is returned.
			if (fields == null || !fields.Any())
			{
				return query;
			}

			string fieldSql = string.Empty;
			// When relations are present, fields, filter and sort are qualified with the table
			// name so they can be told apart from joined columns.
			bool useTableName = relations != null && relations.Count > 0;
			foreach (var item in fields)
			{
				if (!string.IsNullOrWhiteSpace(fieldSql))
				{
					fieldSql += ",";
				}
				if (useTableName)
				{
					fieldSql += this.GetFieldName(tableName, item.FieldName);
				}
				else
				{
					fieldSql += this.GetFieldName(null, item.FieldName);
				}
			}

			SqlQuery whereQuery;
			string orderBy;
			if (useTableName)
			{
				// Filter and ORDER BY are qualified here, matching the qualified field list.
				whereQuery = this.GetSqlWhereQuery(filter, tableName);
				orderBy = this.GetSqlOrderBy(sortItems, tableName);
			}
			else
			{
				whereQuery = this.GetSqlWhereQuery(filter, null);
				orderBy = this.GetSqlOrderBy(sortItems, null);
			}
			this.SqlProvider.InitializeSqlSelect(query, tableName, whereQuery, relations, orderBy, rowStartIndex, rowCount, fieldSql);
			return query;
		}
		/// <summary>
		/// Get an SQL SELECT COUNT query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="filter">The filter to apply to the query.</param>
		/// <returns>An SQL SELECT query.</returns>
		public SqlQuery GetSqlSelectCountQuery(string tableName, IFilterItem filter)
		{
			return this.GetSqlSelectCountQuery(tableName, filter, null);
		}
		/// <summary>
		/// Get an SQL SELECT COUNT query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="filter">The filter to apply to the query.</param>
		/// <param name="relations">The relations to apply.</param>
		/// <returns>An SQL SELECT query.</returns>
		public SqlQuery GetSqlSelectCountQuery(string tableName, IFilterItem filter, RelationItemCollection relations)
		{
			// Filter field names are qualified only when relations are present, as in the select
			// query.
			bool useTableName = relations != null && relations.Count > 0;
			var query = new SqlQuery(this.SqlProvider.GetParameterName(null));
			SqlQuery whereQuery;
			if (useTableName)
			{
				whereQuery = this.GetSqlWhereQuery(filter, tableName);
			}
			else
			{
				whereQuery = this.GetSqlWhereQuery(filter, null);
			}
			this.SqlProvider.InitializeSqlSelectCount(query, tableName, whereQuery, relations);
			return query;
		}
		/// <summary>
		/// Get an SQL UPDATE query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="fields">The field information to use in the query.</param>
		/// <param name="fieldValues">The collection of field values to use in the query.</param>
		/// <returns>An SQL UPDATE query.</returns>
		public SqlQuery GetSqlUpdateQuery(string tableName, IEnumerable<FieldItem> fields, IDictionary<string, object> fieldValues)
		{
			Filter<int> filterItem;

			if (fields == null || fieldValues == null)
			{
				filterItem = null;
			}
			else
			{
				filterItem = new Filter<int>();
				object value;
				foreach (var field in fields)
				{
					// The filter is built from InUpdateFilter fields present in the dictionary,
					// each matched by equality.
					if (field.InUpdateFilter && fieldValues.ContainsKey(field.FieldName))
					{
						value = fieldValues[field.FieldName];
						filterItem.AddCustomFilterItem(field.FieldName, ComparisonOperator.Equal, value, field.ValueDataType);
					}
				}
			}
			return this.GetSqlUpdateQuery(tableName, fields, fieldValues, (IFilterItem)filterItem);
		}
		/// <summary>
		/// Get an SQL UPDATE query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="fields">The field information to use in the query.</param>
		/// <param name="fieldValues">The collection of field values to use in the query.</param>
		/// <param name="filter">The filter to apply to the query.</param>
		/// <returns>An SQL UPDATE query.</returns>
		public SqlQuery GetSqlUpdateQuery(string tableName, IEnumerable<FieldItem> fields, IDictionary<string, object> fieldValues, IFilterItem filter)
		{
			var query = new SqlQuery(this.SqlProvider.GetParameterName(null));
			if (string.IsNullOrWhiteSpace(tableName))
			{
				return query;
			}
			if (fields == null)
			{
				return query;
			}
			if (fieldValues == null)
			{
				return query;
			}

			string fieldSql = string.Empty;
			object fieldValue;
			foreach (var field in fields)
			{
				// Primary key and generated columns are never assigned. Rows are identified by the
				// filter instead.
				if (!field.IsPrimaryKey && !field.IsGenerated && fieldValues.ContainsKey(field.FieldName))
				{
					if (query.ParameterValues.Count > 0)
					{
						fieldSql += ",";
					}
					// The placeholder index is the list count before the Add below. This keeps
					// each placeholder number equal to its value's position in ParameterValues.
					fieldSql += this.SqlProvider.GetFieldName(null, field.FieldName) + "=" + this.SqlProvider.GetParameterName(query.ParameterValues.Count);
					fieldValue = fieldValues[field.FieldName];
					query.ParameterValues.Add(fieldValue);
				}
			}
			// If there is nothing to set, the query is returned empty and no filter is added.
			if (query.ParameterValues.Count == 0)
			{
				return query;
			}

			query.Append("UPDATE " + this.SqlProvider.GetTableName(tableName) + " SET " + fieldSql);
			// WHERE parameters are numbered after the SET parameters so both can share one
			// parameter list. For example, three SET columns use indexes 0, 1 and 2, and the
			// filter starts at 3.
			var whereQuery = this.GetSqlWhereQuery(filter, null, query.ParameterValues.Count);
			// The " WHERE " prefix is added together with the filter query.
			query.Append(whereQuery, " WHERE ");
			return query;
		}
		/// <summary>
		/// Get an SQL UPDATE query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="fields">The field information to use in the query.</param>
		/// <param name="item">The item to use in the query.</param>
		/// <param name="itemType">The item type to use in the query.</param>
		/// <returns>An SQL UPDATE query.</returns>
		public SqlQuery GetSqlUpdateQuery(string tableName, IEnumerable<FieldItem> fields, object item, Type itemType)
		{
			Filter<int> filterItem;

			if (fields == null || item == null)
			{
				filterItem = null;
			}
			else
			{
				if (itemType == null)
				{
					itemType = item.GetType();
				}

				filterItem = new Filter<int>();
				System.Reflection.PropertyInfo propertyInfo;
				object value;
				foreach (var field in fields)
				{
					// The filter is built from InUpdateFilter fields, using values read from the
					// item.
					if (field.InUpdateFilter)
					{
						propertyInfo = SystemContext.Current.CodeManager.GetProperty(itemType, field.FieldName);
						if (propertyInfo != null)
						{
							value = this.GetPropertyValue(item, propertyInfo, field.ValueDataType);
							filterItem.AddCustomFilterItem(field.FieldName, ComparisonOperator.Equal, value, field.ValueDataType);
						}
					}
				}
			}
			return this.GetSqlUpdateQuery(tableName, fields, item, itemType, (IFilterItem)filterItem);
		}
		/// <summary>
		/// Get an SQL UPDATE query.
		/// </summary>
		/// <param name="tableName">The tablename to use in the query.</param>
		/// <param name="fields">The field information to use in the query.</param>
		/// <param name="item">The item to use in the query.</param>
		/// <param name="itemType">The item type to use in the query.</param>
		/// <param name="filter">The filter to apply to the query.</param>
		/// <returns>An SQL UPDATE query.</returns>
		public SqlQuery GetSqlUpdateQuery(string tableName, IEnumerable<FieldItem> fields, object item, Type itemType, IFilterItem filter)
		{
			var query = new SqlQuery(this.SqlProvider.GetParameterName(null));
			if (string.IsNullOrWhiteSpace(tableName))
			{
				return query;
			}
			if (fields == null)
			{
				return query;
			}
			if (item == null)
			{
				return query;
			}
			if (itemType == null)
			{
				itemType = item.GetType();
			}

			string fieldSql = string.Empty;
			System.Reflection.PropertyInfo propertyInfo;
			object value;
			foreach (var field in fields)
			{
				if (!field.IsPrimaryKey && !field.IsGenerated)
				{
					propertyInfo = SystemContext.Current.CodeManager.GetProperty(itemType, field.FieldName);
					if (propertyInfo != null)
					{
						if (query.ParameterValues.Count > 0)
						{
							fieldSql += ",";
						}
						// The placeholder index equals the value's position in ParameterValues,
						// because the count is read before the Add.
						fieldSql += this.SqlProvider.GetFieldName(null, field.FieldName) + "=" + this.SqlProvider.GetParameterName(query.ParameterValues.Count);
						value = this.GetPropertyValue(item, propertyInfo, field.ValueDataType);
						query.ParameterValues.Add(value);
					}
				}
			}
			if (query.ParameterValues.Count == 0)
			{
				return query;
			}

			query.Append("UPDATE " + this.SqlProvider.GetTableName(tableName) + " SET " + fieldSql);
			// WHERE numbering starts after the SET parameters, as in the dictionary overload.
			var whereQuery = this.GetSqlWhereQuery(filter, null, query.ParameterValues.Count);
			query.Append(whereQuery, " WHERE ");
			return query;
		}

		#endregion

		#region ToString

		/// <summary>
		/// Return a description of the object instance.
		/// </summary>
		/// <returns>The description of the object instance.</returns>
		public override string ToString()
		{
			return "SqlManager - Zendenia.Data.ISqlProvider";
		}

		#endregion

		#region Non-public methods

		string GetFieldName(string tableName, string fieldName)
		{
			// A blank or whitespace table name is treated as no table, and the field name is left
			// unqualified.
			if (!string.IsNullOrWhiteSpace(tableName))
			{
				return this.SqlProvider.GetFieldName(tableName, fieldName);
			}
			else
			{
				return this.SqlProvider.GetFieldName(null, fieldName);
			}
		}
		object GetPropertyValue(object item, System.Reflection.PropertyInfo propertyInfo, DataType valueDataType)
		{
			var value = SystemContext.Current.CodeManager.GetPropertyValue(item, propertyInfo);
			// The provider converts the raw property value for the given data type before it is
			// used as a parameter.
			return this.SqlProvider.GetPropertyValue(value, valueDataType);
		}
		static void InitializeSqlComparisonArray(StringBuilder sql, string expression, string value, ComparisonOperator comparisonOperator)
		{
			if (string.IsNullOrWhiteSpace(expression))
			{
				return;
			}
			// An empty value list produces no condition at all. This prevents the text "IN ()"
			// from being written.
			if (string.IsNullOrWhiteSpace(value))
			{
				return;
			}
			// NotEqual maps to NOT IN. Every other operator maps to IN.
			if (comparisonOperator == ComparisonOperator.NotEqual)
			{
				sql.Append(expression + " NOT IN (" + value + ")");
			}
			else
			{
				sql.Append(expression + " IN (" + value + ")");
			}
		}
		void InitializeSqlValueArray(StringBuilder sql, Array values, DataType valueDataType, bool ignoreNullValues)
		{
			if (values == null)
			{
				return;
			}

			bool isFirst = true;
			foreach (var item in values)
			{
				var value = this.GetSqlValue(item, valueDataType);
				// With ignoreNullValues, elements that render as NULL are dropped, compared
				// without regard to case. For example, {1, null, 3} becomes "1,3". If every
				// element is null, the result is an empty string.
				if (!ignoreNullValues || !value.Equals("null", StringComparison.OrdinalIgnoreCase))
				{
					if (!isFirst)
					{
						sql.Append(",");
					}
					sql.Append(value);
					isFirst = false;
				}
			}
		}
		void InitializeSqlWhereQuery(SqlQuery query, IFilterItem filter, string tableName)
		{
			if (filter == null)
			{
				return;
			}
			else
			{
				var subFilters = filter.GetSubFilters();
				if (subFilters == null)
				{
					// The field is qualified with the table name only when one is given.
					var fieldName = this.GetFieldName(tableName, filter.FieldName);
					string value;
					if (filter.ValueIsArray)
					{
						value = this.GetSqlValueArray(filter.Value as System.Array, filter.ValueDataType, true);
						InitializeSqlComparisonArray(query.Sql, fieldName, value, filter.ComparisonOperator);
						// Array comparisons write straight into the query text and add no
						// parameters.
						return;
					}
					else
					{
						// Scalar values are serialized by data type. A null result is written as
						// the NULL keyword, and no raw value is passed on.
						value = SerializerManager.Current.SerializeObject(filter.Value, filter.ValueDataType);
						if (value == null)
						{
							// Null is passed as the raw value because there is nothing to bind.
							this.SqlProvider.InitializeSqlComparison(query, fieldName, "NULL", filter.ComparisonOperator, null);
							return;
						}
						else
						{
							// The original value is passed along with its serialized text, so the
							// provider can use either.
							this.SqlProvider.InitializeSqlComparison(query, fieldName, value, filter.ComparisonOperator, filter.Value);
							return;
						}
					}
				}
				else
				{
					if (subFilters.Count == 0)
					{
						return;
					}
					else if (subFilters.Count == 1)
					{
						this.InitializeSqlWhereQuery(query, subFilters.First(), tableName);
						return;
					}
					else
					{
						// Each sub-filter gets its own query whose parameter numbering starts
						// where the previous one ended, so placeholders never collide. For
						// example, if the first sub-filter uses parameters 2 and 3, the second
						// starts at 4. The running index moves on even for sub-queries that are
						// left out because they are not valid.
						int nextParameterIndex = query.NextParameterIndex;
						var subQueries = new List<SqlQuery>();
						foreach (var item in subFilters)
						{
							// This passes the running index, not query.NextParameterIndex, so each
							// sibling continues the count of the one before it.
							var subQuery = this.GetSqlWhereQuery(item, tableName, nextParameterIndex);
							nextParameterIndex = subQuery.NextParameterIndex;
							if (subQuery != null && subQuery.IsValid)
							{
								subQueries.Add(subQuery);
							}
						}
						// The parent filter's logical operator joins the collected sub-queries.
						// Their parameter values must already be numbered in the order they are
						// appended.
						query.Append(subQueries, filter.LogicalOperator);
					}
				}
			}
		}

		#endregion
	}
}
