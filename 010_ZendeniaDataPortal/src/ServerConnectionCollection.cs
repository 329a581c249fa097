/*
 * Keeps an ordered list of ServerConnection entries and offers typed helpers to build and append
 * them. Each Add overload passes its arguments to a ServerConnectionManager builder, appends the
 * result and returns that same instance so the caller can adjust it further. Lookups scan in
 * insertion order and return the first match. Nothing stops two entries from sharing a key or a
 * type, so Find, Contains and Remove only ever see the earliest of them. The Remove overloads that
 * take a key or a type delete just that first match.
 */
using System;
using System.Linq;

namespace Zendenia.DataPortal
{
	public class ServerConnectionCollection : System.Collections.ObjectModel.Collection<ServerConnection>
	{
		/// <summary>
		/// The shorter overloads fill the missing path, key and description with null, so the entry
		/// has no key and FindServerConnectionByKey can never return it.
		/// </summary>
		public ServerConnection AddFileStorageServerConnection(string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName)
		{
			return AddFileStorageServerConnection(storageManagerFactoryTypeName, transactionScopeFactoryTypeName, null, null, null);
		}
		public ServerConnection AddFileStorageServerConnection(string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName, string path)
		{
			return AddFileStorageServerConnection(storageManagerFactoryTypeName, transactionScopeFactoryTypeName, path, null, null);
		}
		public ServerConnection AddFileStorageServerConnection(string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName, string path, string key, string description)
		{
			// Type-name overloads let ServerConnectionManager create both factories from their
			// names; the returned entry is the same object that was appended.
			var
			item = ServerConnectionManager.GetFileStorageServerConnection(path, key, description, storageManagerFactoryTypeName, transactionScopeFactoryTypeName);
			Add(item);
			return item;
		}
		/// <summary>
		/// These overloads take ready-made factory instances and skip creation by name; a null
		/// transaction factory means the entry later uses SystemContext.Current.
		/// </summary>
		public ServerConnection AddFileStorageServerConnection(Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory)
		{
			return AddFileStorageServerConnection(storageManagerFactory, transactionScopeFactory, null, null, null);
		}
		public ServerConnection AddFileStorageServerConnection(Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory, string path)
		{
			return AddFileStorageServerConnection(storageManagerFactory, transactionScopeFactory, path, null, null);
		}
		public ServerConnection AddFileStorageServerConnection(Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory, string path, string key, string description)
		{
			var
			item = ServerConnectionManager.GetFileStorageServerConnection(path, key, description, storageManagerFactory, transactionScopeFactory);
			Add(item);
			return item;
		}

		/// <summary>
		/// The Sqlite helpers mirror the file storage ones, but the builder marks the entry
		/// LocalSqlite and stores filePath as its connection string.
		/// </summary>
		public ServerConnection AddSqliteConnection(string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName)
		{
			return AddSqliteConnection(storageManagerFactoryTypeName, transactionScopeFactoryTypeName, null, null, null);
		}
		public ServerConnection AddSqliteConnection(string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName, string filePath)
		{
			return AddSqliteConnection(storageManagerFactoryTypeName, transactionScopeFactoryTypeName, filePath, null, null);
		}
		public ServerConnection AddSqliteConnection(string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName, string filePath, string key, string description)
		{
			var
			item = ServerConnectionManager.GetSqliteConnection(filePath, key, description, storageManagerFactoryTypeName, transactionScopeFactoryTypeName);
			Add(item);
			return item;
		}
		public ServerConnection AddSqliteConnection(Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory)
		{
			return AddSqliteConnection(storageManagerFactory, transactionScopeFactory, null, null, null);
		}
		public ServerConnection AddSqliteConnection(Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory, string filePath)
		{
			return AddSqliteConnection(storageManagerFactory, transactionScopeFactory, filePath, null, null);
		}
		public ServerConnection AddSqliteConnection(Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory, string filePath, string key, string description)
		{
			var
			item = ServerConnectionManager.GetSqliteConnection(filePath, key, description, storageManagerFactory, transactionScopeFactory);
			Add(item);
			return item;
		}

		/// <summary>
		/// Both the assembly name and the connection string are null here, and
		/// GetEntityConnectionString returns null for blank input, so this entry starts with no
		/// connection string.
		/// </summary>
		public ServerConnection AddSqlServerConnection(string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName)
		{
			return AddSqlServerConnection(storageManagerFactoryTypeName, transactionScopeFactoryTypeName, null, null, null, null);
		}
		public ServerConnection AddSqlServerConnection(string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName, string connectionString, string storageManagerAssembly)
		{
			return AddSqlServerConnection(storageManagerFactoryTypeName, transactionScopeFactoryTypeName, connectionString, storageManagerAssembly, null, null);
		}
		/// <summary>
		/// The raw connectionString is not stored as given; the builder wraps it in an Entity
		/// Framework string built from storageManagerAssembly, and if either value is blank the
		/// stored ConnectionString is null.
		/// </summary>
		public ServerConnection AddSqlServerConnection(string storageManagerFactoryTypeName, string transactionScopeFactoryTypeName, string connectionString, string storageManagerAssembly, string key, string description)
		{
			var
			item = ServerConnectionManager.GetSqlServerConnection(connectionString, storageManagerAssembly, key, description, storageManagerFactoryTypeName, transactionScopeFactoryTypeName);
			Add(item);
			return item;
		}
		public ServerConnection AddSqlServerConnection(Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory)
		{
			return AddSqlServerConnection(storageManagerFactory, transactionScopeFactory, null, null, null, null);
		}
		public ServerConnection AddSqlServerConnection(Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory, string connectionString, string storageManagerAssembly)
		{
			return AddSqlServerConnection(storageManagerFactory, transactionScopeFactory, connectionString, storageManagerAssembly, null, null);
		}
		public ServerConnection AddSqlServerConnection(Zendenia.Data.IStorageManagerFactory storageManagerFactory, Zendenia.Data.ITransactionScopeFactory transactionScopeFactory, string connectionString, string storageManagerAssembly, string key, string description)
		{
			var
			item = ServerConnectionManager.GetSqlServerConnection(connectionString, storageManagerAssembly, key, description, storageManagerFactory, transactionScopeFactory);
			Add(item);
			return item;
		}

		/// <summary>
		/// Web service entries carry an address and an authentication strategy but no storage or
		/// transaction factory; their factory getters still fall back to SystemContext.Current.
		/// </summary>
		public ServerConnection AddWebServiceConnection(string address, Zendenia.Security.IAuthenticationStrategy authenticationStrategy)
		{
			return AddWebServiceConnection(address, authenticationStrategy, null, null);
		}
		public ServerConnection AddWebServiceConnection(string address, Zendenia.Security.IAuthenticationStrategy authenticationStrategy, string key, string description)
		{
			var
			item = ServerConnectionManager.GetWebServiceConnection(address, key, description, authenticationStrategy);
			Add(item);
			return item;
		}

		/// <summary>
		/// True when at least one entry has a matching key; a null or whitespace key always gives
		/// false.
		/// </summary>
		public bool Contains(string key)
		{
			return FindServerConnectionByKey(key) != null;
		}
		/// <summary>
		/// True when any entry has this connection type.
		/// </summary>
		public bool Contains(ConnectionType type)
		{
			return FindServerConnectionByType(type) != null;
		}

		public ServerConnection FindServerConnectionByKey(string key)
		{
			// A blank key returns null at once, so entries stored without a key cannot be found
			// through this method.
			if (!string.IsNullOrWhiteSpace(key))
				return this.Where(o => o.Key != null && o.Key.Equals(key, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
			else
				return null;
		}
		public ServerConnection FindServerConnectionByType(ConnectionType type)
		{
			// With two SQL Server entries, the one added first is returned.
			return this.Where(o => o.ConnectionTypeId == type).FirstOrDefault();
		}

		public bool Remove(string key)
		{
			var item = this.FindServerConnectionByKey(key);
			// The short-circuit avoids calling the base Remove with null, and the call resolves to
			// Collection.Remove(ServerConnection) because neither overload here accepts a
			// ServerConnection.
			return (item != null && Remove(item));
		}
		/// <summary>
		/// Only the first entry of this type is removed; call repeatedly until it returns false to
		/// clear every entry of that type.
		/// </summary>
		public bool Remove(ConnectionType type)
		{
			var item = this.FindServerConnectionByType(type);
			return (item != null && Remove(item));
		}
	}
}
