// Stand-in for the LogManager database (SQL Server behind 014, which can't run here): hands out storage managers over the in-memory tables.
using Zendenia.Business;
using Zendenia.LogManager.Data.Model;

namespace LogManager.Storage
{
	/// <summary>
	/// Registered in place of 014's factory, e.g. in the program's config file:
	/// &lt;unity&gt;&lt;container&gt;&lt;register type="Zendenia.LogManager.Data.Model.IStorageManagerFactory, Zendenia.LogManager"
	/// mapTo="LogManager.Storage.StorageManagerFactory, LogManager.Storage"/&gt;&lt;/container&gt;&lt;/unity&gt;.
	/// </summary>
	public class StorageManagerFactory : IStorageManagerFactory
	{
		public IStorageManager GetStorageManager(IDataPortalContext context)
		{
			return new StorageManager(Database.Current);
		}
	}
}
