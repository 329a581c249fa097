using Zendenia.Serialization;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace Zendenia.Data
{
	/// <summary>
	/// Provides methods for executing queries againts a SQL Server database.
	/// </summary>
	public class SqlServerProvider : SqlProvider
	{
		#region Methods

		/// <summary>
		/// Asynchronously creates a database 
		/// </summary>
		/// <param name="connectionString">The connection string to the database server.</param>
		/// <param name="database">The database name to create.</param>
		/// <param name="exceptionBehavior">Defines the action that is executed after an exception is thrown.</param>
		/// <returns>A value indicating wether the database was created or not.</returns>
		public override async Task<bool> CreateDatabaseAsync(string connectionString, string database, SqlExceptionBehavior exceptionBehavior)
		{
			using (var cn = new System.Data.SqlClient.SqlConnection(connectionString))
			{
				await cn.OpenAsync().ConfigureAwait(false);

				// The name is compared as a string literal, so single quotes are doubled to keep
				// it inside the literal; a null name becomes an empty literal.
				var sqlQuery = "SELECT COUNT(*) FROM sys.databases WHERE [Name] = '" + database?.Replace("'", "''") + "'";
				var value = await DataManager.ExecuteScalarAsync(cn, exceptionBehavior, sqlQuery).ConfigureAwait(false);
				// A null result from an ignored failure converts to 0, so the create is still
				// attempted.
				if (Convert.ToInt64(value) == 0)
				{
					// Here the name is an identifier inside brackets, so a closing bracket is
					// doubled instead; for example a]b becomes [a]]b].
					sqlQuery = "CREATE DATABASE [" + database?.Replace("]", "]]") + "]";
					await DataManager.ExecuteNonQueryAsync(cn, exceptionBehavior, sqlQuery).ConfigureAwait(false);
					return true;
				}
			}
			// Reached when the database already exists; it is never created twice.
			return false;
		}

		/// <summary>
		/// Asynchronously executes a SQL query against a SQL Server database master and returns the number of rows affected.
		/// </summary>
		/// <param name="connectionString">The connection string to the database server.</param>
		/// <param name="sqlQuery">The SQL query to execute.</param>
		/// <param name="exceptionBehavior">Defines the action that is executed after an exception is thrown.</param>
		/// <returns>The number of rows affected</returns>
		public override async Task<int> ExecuteNonQueryAsync(string connectionString, string sqlQuery, SqlExceptionBehavior exceptionBehavior)
		{
			var commandTexts = GetCommandTexts(sqlQuery);
			// An empty or whitespace-only script runs no command and does not open a connection.
			if (commandTexts.Count == 0)
				return 0;
			using (var cn = new System.Data.SqlClient.SqlConnection(connectionString))
			{
				await cn.OpenAsync().ConfigureAwait(false);
				return await DataManager.ExecuteNonQueryAsync(cn, exceptionBehavior, commandTexts).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Asynchronously executes the query, and returns the first column of the first row in the result set returned by the query.
		/// </summary>
		/// <param name="connectionString">The connection string to the database server.</param>
		/// <param name="sqlQuery">The SQL query to execute.</param>
		/// <param name="exceptionBehavior">Defines the action that is executed after an exception is thrown.</param>
		/// <returns>the first column of the first row in the result set, or a null reference if the result set is empty.</returns>
		public override async Task<object> ExecuteScalarAsync(string connectionString, string sqlQuery, SqlExceptionBehavior exceptionBehavior)
		{
			using (var cn = new System.Data.SqlClient.SqlConnection(connectionString))
			{
				await cn.OpenAsync().ConfigureAwait(false);
				return await DataManager.ExecuteScalarAsync(cn, exceptionBehavior, sqlQuery).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Asynchronously retrieves a list of tables that are available in the connected database instance.
		/// </summary>
		/// <param name="connectionString">The connection string to the database server.</param>
		/// <param name="loadRowCount">Load the row count for each table.</param>
		/// <param name="exceptionBehavior">Defines the action that is executed after an exception is thrown.</param>
		/// <returns>A collection of tables that are availabe in the connected database instance.</returns>
		public override async Task<TableItemCollection> GetTablesAsync(string connectionString, bool loadRowCount, SqlExceptionBehavior exceptionBehavior)
		{
			var items = new TableItemCollection();
			using (var cn = new System.Data.SqlClient.SqlConnection(connectionString))
			{
				await cn.OpenAsync().ConfigureAwait(false);

				var sqlText = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE='BASE TABLE'";
				using (var reader = await DataManager.ExecuteReaderAsync(cn, sqlText).ConfigureAwait(false))
				{
					while (await reader.ReadAsync().ConfigureAwait(false))
					{
						var name = await reader.GetFieldValueAsync<string>(0).ConfigureAwait(false);
						items.Add(name, null);
					}
				}

				if (loadRowCount)
				{
					// Counts run on the same open connection only after the reader is disposed,
					// since one connection cannot run a second command while a reader is open.
					foreach (var item in items)
					{
						sqlText = "SELECT count(*) FROM [" + item.Name?.Replace("]", "]]") + "]";
						var value = await DataManager.ExecuteScalarAsync(cn, exceptionBehavior, sqlText).ConfigureAwait(false);
						// A failed count ignored under Ignore yields a null value, so RowCount
						// stays null for that table.
						item.RowCount = value.ToNullableInt64();
					}
				}
			}
			return items;
		}

		private List<string> GetCommandTexts(string sqlQuery)
		{
			var commandTexts = new List<string>();
			// Splitting on line feed alone leaves carriage returns, which the Trim below removes
			// before the go test.
			var lines = sqlQuery.Split("\n", StringSplitOptions.RemoveEmptyEntries);
			var commandText = string.Empty;
			var inBlockComment = false;
			foreach (var line in lines)
			{
				if (!string.IsNullOrWhiteSpace(line))
				{
					var trimmedLine = line.Trim();
					// Block comments that begin a line are dropped up to their closing marker, across
					// lines if needed; any text after the marker is kept.
					while (trimmedLine.Length > 0 && (inBlockComment || trimmedLine.StartsWith("/*", StringComparison.OrdinalIgnoreCase)))
					{
						var end = trimmedLine.IndexOf("*/", inBlockComment ? 0 : 2, StringComparison.Ordinal);
						inBlockComment = end < 0;
						trimmedLine = inBlockComment ? string.Empty : trimmedLine.Substring(end + 2).Trim();
					}
					if (trimmedLine.Length > 0)
					{
						// A line holding only go, in any case, ends the current batch and is not
						// sent to the server, since go is a client-side separator.
						if (trimmedLine.Equals("go", StringComparison.OrdinalIgnoreCase))
						{
							if (!string.IsNullOrEmpty(commandText))
								commandTexts.Add(commandText);
							commandText = string.Empty;
						}
						else
						{
							// Lines of one batch are joined with a newline; the first line gets no
							// leading separator.
							if (!string.IsNullOrWhiteSpace(commandText))
								commandText += Environment.NewLine;
							commandText += trimmedLine;
						}
					}
				}
			}
			// The last batch needs no trailing go to be sent.
			if (!string.IsNullOrEmpty(commandText))
				commandTexts.Add(commandText);
			return commandTexts;
		}

		#endregion
	}
}
