/*
 * Picks the storage manager for a data-portal call, using the connection name or string configured
 * for that call's context.
 */
using Zendenia.Business;
using Zendenia.LogManager;
using Zendenia.LogManager.Data.Entity.Model;
using Zendenia.LogManager.Data.Model;

namespace Zendenia.LogManager.Data.Entity.Model
{
    public sealed class StorageManagerFactory : Zendenia.LogManager.Data.Model.IStorageManagerFactory
    {
		#region Public Methods

        public Zendenia.LogManager.Data.Model.IStorageManager GetStorageManager(Zendenia.Business.IDataPortalContext context)
		{
			// The empty string goes in as the first argument to GetNameOrConnectionString, along
			// with the call's context. A result that is only whitespace counts as empty below.
			var nameOrConnectionString = Zendenia.LogManager.SystemContext.Current.ConfigurationContext.GetNameOrConnectionString(string.Empty, context);
			// Without a master connection, a server or worker process names no database: the context uses
			// the connection string named LogManagerEntities in the program's config file then.
			if (string.IsNullOrWhiteSpace(nameOrConnectionString))
				return Zendenia.LogManager.Data.Entity.Model.StorageManager.GetStorageManager();
			return Zendenia.LogManager.Data.Entity.Model.StorageManager.GetStorageManager(nameOrConnectionString);
		}
		#endregion
	}
}
