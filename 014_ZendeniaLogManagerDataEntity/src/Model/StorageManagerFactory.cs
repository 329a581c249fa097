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
			var nameOrConnectionString = SystemContext.Current.ConfigurationContext.GetNameOrConnectionString(string.Empty, context);
			return Zendenia.LogManager.Data.Entity.Model.StorageManager.GetStorageManager(nameOrConnectionString);
		}
		#endregion
	}
}
