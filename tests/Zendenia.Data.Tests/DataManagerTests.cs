/*
 * Runs DataManager's batch execution and the transaction scope factory against a throwaway SQLite
 * file. Each fact gets a new instance from xUnit, so each has its own file and open connection,
 * which CountAsync and most calls share. The batch fact checks how results add up per batch and
 * how the exception behaviour picks between skipping and stopping. The transaction fact opens a
 * second connection inside a scope, so that only its work is rolled back or committed by the
 * scope.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Transactions;
using Mono.Data.Sqlite;
using Xunit;
using Zendenia.Data;

namespace Zendenia.Data.Tests
{
	/// <summary>
	/// Runs Zendenia.Data's DataManager and transaction scopes on an SQLite file.
	/// </summary>
	public class DataManagerTests : IDisposable
	{
		/// <summary>
		/// GetTempFileName creates an empty file, and SQLite opens an empty file as a new database.
		/// </summary>
		readonly string _Path = Path.GetTempFileName();
		readonly SqliteConnection _Connection;

		public DataManagerTests()
		{
			_Connection = new SqliteConnection("Data Source=" + _Path);
			_Connection.Open();
		}

		/// <summary>
		/// The connection is disposed first, so the file is no longer held open when it is deleted.
		/// </summary>
		public void Dispose()
		{
			_Connection.Dispose();
			File.Delete(_Path);
		}

		/// <summary>
		/// Runs on the shared connection opened outside any scope; SQLite returns COUNT(*) as a
		/// long, hence the 1L it is compared with.
		/// </summary>
		Task<object> CountAsync() => DataManager.ExecuteScalarAsync(_Connection, SqlExceptionBehavior.Default, "SELECT COUNT(*) FROM T");

		[Fact]
		public async Task NonQueriesScalarsAndReadersRunBatchByBatch()
		{
			// The 2 is the total of affected rows: the insert adds two, while the table creation
			// and the blank batch add nothing.
			Assert.Equal(2, await DataManager.ExecuteNonQueryAsync(_Connection, SqlExceptionBehavior.Default, new[] { "CREATE TABLE T (Id INTEGER PRIMARY KEY, Name TEXT)", " ", "INSERT INTO T VALUES (1,'a'),(2,'b')" }));
			// Ignore skips a failing batch and runs the rest; Default stops at the first failure.
			Assert.Equal(3, await DataManager.ExecuteNonQueryAsync(_Connection, SqlExceptionBehavior.Ignore, new[] { "INSERT INTO T VALUES (3,'c')", "INSERT INTO T VALUES (1,'twice')", "UPDATE T SET Name='x' WHERE Id>1" }));
			// The duplicate key throws at once, so the insert of Id 4 never runs; the count of 3
			// on the next line bears this out.
			await Assert.ThrowsAsync<SqliteException>(() => DataManager.ExecuteNonQueryAsync(_Connection, SqlExceptionBehavior.Default, new[] { "INSERT INTO T VALUES (1,'twice')", "INSERT INTO T VALUES (4,'d')" }));

			// One result per batch: the unknown column fails and yields null under Ignore, and a
			// query that finds no row also yields null.
			Assert.Equal(new object[] { 3L, null, null }, await DataManager.ExecuteScalarAsync(_Connection, SqlExceptionBehavior.Ignore, new[] { "SELECT COUNT(*) FROM T", "SELECT Missing FROM T", "SELECT Name FROM T WHERE Id=9" }));
			// Empty text runs nothing and reports 0 rows without throwing.
			Assert.Equal(0, await DataManager.ExecuteNonQueryAsync(_Connection, SqlExceptionBehavior.Default, ""));
			// Rows 2 and 3 were renamed to 'x' above, so reading in Id order gives "axx".
			using (var reader = await DataManager.ExecuteReaderAsync(_Connection, "SELECT Name FROM T ORDER BY Id"))
			{
				var names = "";
				while (await reader.ReadAsync())
					names += reader.GetString(0);
				Assert.Equal("axx", names);
			}
		}

		[Fact]
		public async Task TransactionScopeFromTheFactoryHonoursItsSettings()
		{
			await DataManager.ExecuteNonQueryAsync(_Connection, SqlExceptionBehavior.Default, new[] { "CREATE TABLE T (Id INTEGER)", "INSERT INTO T VALUES (1)" });
			var factory = new SystemContext().TransactionScopeFactory;
			Assert.IsType<TransactionScopeFactory>(factory);
			// Mono does not flow a scope across await; SQLite completes its commands at once, so the
			// await below stays on the scope's thread.
			var settings = new TransactionSettings { IsolationLevel = Zendenia.Data.IsolationLevel.ReadCommitted, Timeout = TimeSpan.FromSeconds(30), AsyncFlowOption = Zendenia.Data.TransactionScopeAsyncFlowOption.Suppress };
			Transaction transaction;

			// This connection is opened inside the scope, unlike the shared one, so its DELETE
			// belongs to the scope's transaction.
			using (var connection = new SqliteConnection("Data Source=" + _Path))
			{
				using (factory.GetTransactionScope(settings))
				{
					// Captured while the scope is active, because the ambient transaction is gone
					// once the scope is disposed.
					transaction = Transaction.Current;
					connection.Open();
					await DataManager.ExecuteNonQueryAsync(connection, SqlExceptionBehavior.Default, "DELETE FROM T");
				}
				Assert.Equal(System.Transactions.IsolationLevel.ReadCommitted, transaction.IsolationLevel);
				// The scope ends without Complete, so the transaction aborts and the DELETE is
				// undone; the count of 1 below confirms it.
				Assert.Equal(TransactionStatus.Aborted, transaction.TransactionInformation.Status);
			}
			Assert.Equal(1L, await CountAsync());

			settings.IsolationLevel = Zendenia.Data.IsolationLevel.Serializable;
			using (var scope = factory.GetTransactionScope(settings))
			{
				transaction = Transaction.Current;
				// The settings object is changed after the outer scope was made, yet the outer
				// transaction keeps Serializable, so the factory reads the settings only when it
				// is called.
				settings.ScopeOption = Zendenia.Data.TransactionScopeOption.Suppress;
				using (factory.GetTransactionScope(settings))
					Assert.Null(Transaction.Current);
				// Complete before disposal is what makes the status below Committed rather than
				// Aborted.
				scope.Complete();
			}
			Assert.Equal(System.Transactions.IsolationLevel.Serializable, transaction.IsolationLevel);
			Assert.Equal(TransactionStatus.Committed, transaction.TransactionInformation.Status);
		}
	}
}
