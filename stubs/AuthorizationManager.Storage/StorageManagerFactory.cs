// Stand-in for the AuthorizationManager's Entity Framework storage on SQL Server (005): one in-memory database per connection string.
using System.Collections.Concurrent;
using Zendenia.AuthorizationManager.Data.Model;

namespace AuthorizationManager.Storage
{
	/// <summary>
	/// Gives storage managers over in-memory databases, one database per storage context (the
	/// connection string), kept for the life of the process.
	/// </summary>
	public sealed class StorageManagerFactory : IStorageManagerFactory
	{
		private static readonly ConcurrentDictionary<string, Database> _Databases = new ConcurrentDictionary<string, Database>();

		public Zendenia.Data.IStorageManager GetStorageManager(string context)
		{
			return new StorageManager(_Databases.GetOrAdd(context ?? string.Empty, o => new Database()));
		}
	}
}
