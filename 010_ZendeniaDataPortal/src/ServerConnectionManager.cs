/*
 * Builds ServerConnection instances for file storage, Sqlite, SQL Server and web service access.
 * For each storage kind, one overload takes factory type names, creates them through
 * SystemContext.Current.CodeManager and then calls the overload that takes instances. That
 * overload sets the connection type, key, description and factories. The SQL Server path alone
 * rewrites its connection string into an Entity Framework form through GetEntityConnectionString.
 */
using System;
using System.Text;

namespace Zendenia.DataPortal
{
	public static class ServerConnectionManager
	{
		public static ServerConnection GetFileStorageServerConnection(string path, string key, string description, string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName)
		{
			// The as casts yield null when the created object does not implement the expected
			// interface, rather than throwing; a null transaction factory then falls back to
			// SystemContext.Current inside ServerConnection.
			var storageManagerFactory = SystemContext.Current.CodeManager.CreateInstance(storageManagerFactoryTypeName) as Zendenia.Data.IStorageManagerFactory;
			var transactionScopeFactory = SystemContext.Current.CodeManager.CreateInstance(transactionScopeFactoryTypeName) as Zendenia.Data.ITransactionScopeFactory;
			return GetFileStorageServerConnection(path, key, description, storageManagerFactory, transactionScopeFactory);
		}
		public static ServerConnection GetFileStorageServerConnection(string path, string key, string description, Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory)
		{
			// The path goes into ConnectionString unchanged, so file storage code reads its
			// location from that property.
			return new ServerConnection()
			{
				ConnectionTypeId = ConnectionType.FileStorage,
				Key = key,
				Description = description,
				StorageManagerFactory = storageManagerFactory,
				TransactionScopeFactory = transactionScopeFactory,
				ConnectionString = path
			};
		}

		public static ServerConnection GetSqliteConnection(string filePath, string key, string description, string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName)
		{
			var storageManagerFactory = SystemContext.Current.CodeManager.CreateInstance(storageManagerFactoryTypeName) as Zendenia.Data.IStorageManagerFactory;
			var transactionScopeFactory = SystemContext.Current.CodeManager.CreateInstance(transactionScopeFactoryTypeName) as Zendenia.Data.ITransactionScopeFactory;
			return GetSqliteConnection(filePath, key, description, storageManagerFactory, transactionScopeFactory);
		}
		public static ServerConnection GetSqliteConnection(string filePath, string key, string description, Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory)
		{
			return new ServerConnection()
			{
				ConnectionTypeId = ConnectionType.LocalSqlite,
				Key = key,
				Description = description,
				StorageManagerFactory = storageManagerFactory,
				TransactionScopeFactory = transactionScopeFactory,
				ConnectionString = filePath
			};
		}

		public static ServerConnection GetSqlServerConnection(string connectionString, string storageManagerAssembly, string key, string description, string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName)
		{
			var storageManagerFactory = SystemContext.Current.CodeManager.CreateInstance(storageManagerFactoryTypeName) as Zendenia.Data.IStorageManagerFactory;
			var transactionScopeFactory = SystemContext.Current.CodeManager.CreateInstance(transactionScopeFactoryTypeName) as Zendenia.Data.ITransactionScopeFactory;
			return GetSqlServerConnection(connectionString, storageManagerAssembly, key, description, storageManagerFactory, transactionScopeFactory);
		}
		public static ServerConnection GetSqlServerConnection(string connectionString, string storageManagerAssembly, string key, string description, Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory)
		{
			// ConnectionString holds the wrapped result, which is null when storageManagerAssembly
			// or connectionString is blank.
			return new ServerConnection()
			{
				ConnectionTypeId = ConnectionType.NetworkSqlServer,
				Key = key,
				Description = description,
				StorageManagerFactory = storageManagerFactory,
				TransactionScopeFactory = transactionScopeFactory,
				ConnectionString = GetEntityConnectionString(storageManagerAssembly, connectionString)
			};
		}

		/// <summary>
		/// RemoteAddress is set instead of ConnectionString, and no factories are assigned.
		/// </summary>
		public static ServerConnection GetWebServiceConnection(string address, string key, string description, Zendenia.Security.IAuthenticationStrategy authenticationStrategy)
		{
			return new ServerConnection()
			{
				ConnectionTypeId = ConnectionType.RemoteAccess,
				Key = key,
				Description = description,
				RemoteAddress = address,
				AuthenticationStrategy = authenticationStrategy
			};
		}

		public static string GetEntityConnectionString(string storageManagerAssembly, string connectionString)
		{
			// Either blank input yields null instead of a partial string, and the caller stores
			// that null as the connection's ConnectionString.
			if (string.IsNullOrWhiteSpace(storageManagerAssembly))
				return null;
			if (string.IsNullOrWhiteSpace(connectionString))
				return null;
			var builder = new StringBuilder();
			// The same assembly name is used for the three model resources (csdl, ssdl, msl), so
			// all three must be embedded in that one assembly.
			builder.Append("metadata=res://" + storageManagerAssembly + "/Model.Model.csdl|res://" + storageManagerAssembly + "/Model.Model.ssdl|res://" + storageManagerAssembly + "/Model.Model.msl;provider=System.Data.SqlClient;provider connection string=\"");
			// Trailing semicolons are trimmed before exactly one is appended; with
			// "Server=a;Database=b;;" the inner part becomes
			// "Server=a;Database=b;MultipleActiveResultSets=True;App=EntityFramework;", closed by
			// the quote that follows.
			builder.Append(connectionString.TrimEnd(new char[] { ';' }) + ";");
			builder.Append("MultipleActiveResultSets=True;App=EntityFramework;");
			builder.Append("\"");
			return builder.ToString();
		}
	}
}
