// Stand-in for the LogManager database (SQL Server behind 014, which can't run here): the storage managers of the three tables.
using Zendenia.LogManager.Data.Model;
using Zendenia.LogManager.Data.Model.StorageManagers;

namespace LogManager.Storage
{
	public sealed class StorageManager : IStorageManager
	{
		public ILogScopeManager LogScopeManager { get; }
		public ILogScopeItemManager LogScopeItemManager { get; }
		public ILogScopeItemCategoryManager LogScopeItemCategoryManager { get; }

		public void Dispose()
		{
		}

		public StorageManager(Database database)
		{
			this.LogScopeManager = new LogScopeManager(database);
			this.LogScopeItemManager = new LogScopeItemManager(database);
			this.LogScopeItemCategoryManager = new LogScopeItemCategoryManager(database);
		}
	}
}
