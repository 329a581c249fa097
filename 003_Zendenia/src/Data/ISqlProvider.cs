/*
 * SQL dialect contract with async calls that create a database, run commands and scalar queries,
 * and list tables against a connection string. It also formats table, field and parameter names.
 * Its builders fill a SqlQuery for select, count, delete and comparisons.
 */
using System.Threading.Tasks;

namespace Zendenia.Data
{
	public interface ISqlProvider
	{
		#region Public Methods

		/// <summary>
		/// Each async call takes an SqlExceptionBehavior, whose values are Default and Ignore.
		/// </summary>
		Task<bool> CreateDatabaseAsync(string connectionString, string database, SqlExceptionBehavior exceptionBehavior);
		Task<int> ExecuteNonQueryAsync(string connectionString, string sqlQuery, SqlExceptionBehavior exceptionBehavior);
		Task<object> ExecuteScalarAsync(string connectionString, string sqlQuery, SqlExceptionBehavior exceptionBehavior);
		Task<TableItemCollection> GetTablesAsync(string connectionString, bool loadRowCount, SqlExceptionBehavior exceptionBehavior);
		string GetFieldName(string tableName, string fieldName);
		string GetTableName(string tableName);
		/// <summary>
		/// index is nullable, so implementations must accept null.
		/// </summary>
		string GetParameterName(int? index);
		object GetPropertyValue(object fieldValue, DataType valueDataType);
		/// <summary>
		/// The Initialize methods write into the query they receive and return nothing;
		/// rowStartIndex and rowCount are nullable for both delete and select.
		/// </summary>
		void InitializeSqlDelete(SqlQuery query, string tableName, SqlQuery whereQuery, RelationItemCollection relations, string orderBySql, int? rowStartIndex, int? rowCount);
		void InitializeSqlSelect(SqlQuery query, string tableName, SqlQuery whereQuery, RelationItemCollection relations, string orderBySql, int? rowStartIndex, int? rowCount, string fieldNames);
		void InitializeSqlSelectCount(SqlQuery query, string tableName, SqlQuery whereQuery, RelationItemCollection relations);
		void AddWildCardParameter(SqlQuery query, ComparisonOperator comparisonOperator, string value);
		void InitializeSqlComparison(SqlQuery query, string expression, string value, ComparisonOperator comparisonOperator, object parameterValue);

		#endregion
	}
}
