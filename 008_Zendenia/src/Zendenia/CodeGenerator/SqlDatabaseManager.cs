/*
 * Reads one column from a SQL Server table and returns each row's value as a string, in reader
 * order. The query text is built by string concatenation, and the connection, command and reader
 * are disposed when reading ends.
 */
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace Zendenia.CodeGenerator
{
	public static class SqlDatabaseManager
	{
		public static async Task<NameCollection> ReadColumnValuesAsync(string connectionString, string tableName, string columnName, string filter, string orderBy)
		{
			var items = new NameCollection();
			// The WHERE and ORDER BY clauses are appended only when their text has non-whitespace
			// content. For example, table T, column C and filter "X=1" give "SELECT C FROM T WHERE
			// X=1".
			var commandText = "SELECT " + columnName + " FROM " + tableName;
			if (!String.IsNullOrWhiteSpace(filter))
			{
				commandText = commandText + " WHERE " + filter;
			}
			if (!String.IsNullOrWhiteSpace(orderBy))
			{
				commandText = commandText + " ORDER BY " + orderBy;
			}

			using (var connection = new SqlConnection(connectionString))
			{
				// ConfigureAwait(false) keeps the continuations from needing the caller's
				// synchronization context.
				await connection.OpenAsync().ConfigureAwait(false);
				using (var command = connection.CreateCommand())
				{
					command.CommandText = commandText;
					using (var reader = await command.ExecuteReaderAsync().ConfigureAwait(false))
					{
						while (await reader.ReadAsync().ConfigureAwait(false))
						{
							// Only the first field of each row is read, even if the column text
							// selects several.
							items.Add(Zendenia.Serialization.ObjectExtension.ToString(reader.GetValue(0), null));
						}
					}
				}
			}
			return items;
		}
	}
}
