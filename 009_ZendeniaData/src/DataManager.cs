using Zendenia.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace Zendenia.Data
{
	/// <summary>
	/// Provides methods for executing queries againts a SQL database.
	/// </summary>
	public static class DataManager
	{
		#region Methods

		/// <summary>
		/// Executes a nonquery command.
		/// </summary>
		/// <param name="connection">The SQL database connection to use.</param>
		/// <param name="exceptionBehavior">Defines the action that is executed after an exception is thrown.</param>
		/// <param name="commandText">The database command text.</param>
		/// <returns>The number of records affected.</returns>
		public static async Task<int> ExecuteNonQueryAsync(DbConnection connection, SqlExceptionBehavior exceptionBehavior, string commandText)
		{
			// A blank command runs nothing and reports zero rows affected.
			if (string.IsNullOrWhiteSpace(commandText))
				return 0;
			return await ExecuteNonQueryAsync(connection, exceptionBehavior, new string[] { commandText }).ConfigureAwait(false);
		}

		/// <summary>
		/// Executes a collection of nonquery commands.
		/// </summary>
		/// <param name="connection">The SQL database connection to use.</param>
		/// <param name="exceptionBehavior">Defines the action that is executed after an exception is thrown.</param>
		/// <param name="commandTexts">The database command texts to execute.</param>
		/// <returns>The total number of records affected.</returns>
		public static async Task<int> ExecuteNonQueryAsync(DbConnection connection, SqlExceptionBehavior exceptionBehavior, IEnumerable<string> commandTexts)
		{
			if (commandTexts == null)
				return 0;

			int value = 0;
			// One command object is reused for every text; only CommandText changes between runs.
			using (var command = connection.CreateCommand())
			{
				foreach (var commandText in commandTexts)
				{
					// Blank entries are skipped and add nothing to the count.
					if (!string.IsNullOrWhiteSpace(commandText))
					{
						command.CommandText = commandText;
						switch (exceptionBehavior)
						{
							// Under Ignore a failing batch adds nothing to the total and the
							// remaining batches still run.
							case SqlExceptionBehavior.Ignore:
								try
								{
									value += await command.ExecuteNonQueryAsync().ConfigureAwait(false);
								}
								catch
								{
								}
								break;
							// Any other behavior lets the first exception escape, so later batches
							// never run.
							default:
								value += await command.ExecuteNonQueryAsync().ConfigureAwait(false);
								break;
						}
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Executes the command text and builds a SqlDataReader.
		/// </summary>
		/// <param name="connection">The SQL database connection to use.</param>
		/// <param name="commandText">The database command text.</param>
		/// <returns>A System.Data.SqlClient.SqlDataReader object.</returns>
		public static async Task<DbDataReader> ExecuteReaderAsync(DbConnection connection, string commandText)
		{
			// Unlike the other methods, a blank command is rejected here rather than returning an
			// empty result.
			if (string.IsNullOrWhiteSpace(commandText))
				throw new System.ArgumentException("commandText");
			// The command is not disposed here; the caller owns the returned reader.
			var command = connection.CreateCommand();
			command.CommandText = commandText;
			return await command.ExecuteReaderAsync().ConfigureAwait(false);
		}

		/// <summary>
		/// Executes the command text, and returns the first column of the first row in the result set returned by the query.
		/// </summary>
		/// <param name="connection">The SQL database connection to use.</param>
		/// <param name="exceptionBehavior">Defines the action that is executed after an exception is thrown.</param>
		/// <param name="commandText">The database command text.</param>
		/// <returns>the first column of the first row in the result set, or a null reference if the result set is empty.</returns>
		public static async Task<object> ExecuteScalarAsync(DbConnection connection, SqlExceptionBehavior exceptionBehavior, string commandText)
		{
			if (string.IsNullOrWhiteSpace(commandText))
				return null;
			var values = await ExecuteScalarAsync(connection, exceptionBehavior, new string[] { commandText }).ConfigureAwait(false);
			// No result is only possible when nothing ran, which the blank check above already
			// excludes.
			if (values.Length == 0)
				return 0;
			return values[0];
		}

		/// <summary>
		/// Executes a collection of commands, and returns the first column of the first row in the result set returned by the queries.
		/// </summary>
		/// <param name="connection">The SQL database connection to use.</param>
		/// <param name="exceptionBehavior">Defines the action that is executed after an exception is thrown.</param>
		/// <param name="commandTexts">The database command texts to execute.</param>
		/// <returns>The first column of the first row in the result set for each query, or a null reference if the result sets are empty.</returns>
		public static async Task<object[]> ExecuteScalarAsync(DbConnection connection, SqlExceptionBehavior exceptionBehavior, IEnumerable<string> commandTexts)
		{
			List<object> values = new List<object>();
			if (commandTexts == null)
				return values.ToArray();

			using (var command = connection.CreateCommand())
			{
				foreach (var commandText in commandTexts)
				{
					if (!string.IsNullOrWhiteSpace(commandText))
					{
						command.CommandText = commandText;
						object value;
						switch (exceptionBehavior)
						{
							case SqlExceptionBehavior.Ignore:
								try
								{
									// The reader of the first row's first column may be null when
									// the result set is empty.
									value = await command.ExecuteScalarAsync().ConfigureAwait(false);
								}
								catch
								{
									// A failed command under Ignore still adds an entry, so
									// results stay aligned with the non-blank inputs.
									value = null;
								}
								break;
							default:
								value = await command.ExecuteScalarAsync().ConfigureAwait(false);
								break;
						}
						// Blank texts add no entry, so the result can be shorter than the input.
						values.Add(value);
					}
				}
			}
			return values.ToArray();
		}

		#endregion
	}
}
