/*
 * Gives storage access to scopes, items and categories over one LogManagerEntities context. The
 * constructor is private, so instances come only from the base's GetManager, reached through the
 * two static GetStorageManager methods. Each storage manager is made on first read with
 * this.ObjectContext and then kept, so all three work on the same context as the StorageManager
 * that owns them.
 */
using Zendenia.Business;
using Zendenia.Data.Entity;
using Zendenia.LogManager.Data.Entity.Entities;
using Zendenia.LogManager.Data.Entity.Model;
using Zendenia.LogManager.Data.Model;
using Zendenia.LogManager.Data.Model.StorageManagers;

namespace Zendenia.LogManager.Data.Entity.Model
{
    public sealed class StorageManager : StorageManagerDbContextBase<StorageManager, LogManagerEntities>, Zendenia.LogManager.Data.Model.IStorageManager
	{
		#region Private Properties

		private Zendenia.LogManager.Data.Entity.Model.StorageManagers.LogScopeManager _LogScopeManager;
		private Zendenia.LogManager.Data.Entity.Model.StorageManagers.LogScopeItemManager _LogScopeItemManager;
		private Zendenia.LogManager.Data.Entity.Model.StorageManagers.LogScopeItemCategoryManager _LogScopeItemCategoryManager;
		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the interface type, so outside callers see only ILogScopeManager while the field
		/// keeps the entity-backed class.
		/// </summary>
		public Zendenia.LogManager.Data.Model.StorageManagers.ILogScopeManager LogScopeManager
		{
			get 
			{ 
				if (_LogScopeManager == null)
					_LogScopeManager = new Zendenia.LogManager.Data.Entity.Model.StorageManagers.LogScopeManager(this.ObjectContext);
				return _LogScopeManager; 
			}
		}
		public Zendenia.LogManager.Data.Model.StorageManagers.ILogScopeItemManager LogScopeItemManager
		{
			get 
			{ 
				if (_LogScopeItemManager == null)
					_LogScopeItemManager = new Zendenia.LogManager.Data.Entity.Model.StorageManagers.LogScopeItemManager(this.ObjectContext);
				return _LogScopeItemManager; 
			}
		}
		public Zendenia.LogManager.Data.Model.StorageManagers.ILogScopeItemCategoryManager LogScopeItemCategoryManager
		{
			get 
			{ 
				if (_LogScopeItemCategoryManager == null)
					_LogScopeItemCategoryManager = new Zendenia.LogManager.Data.Entity.Model.StorageManagers.LogScopeItemCategoryManager(this.ObjectContext);
				return _LogScopeItemCategoryManager; 
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Without a name, the base's GetManager decides the context. StorageManagerFactory takes
		/// this path when no connection string is configured.
		/// </summary>
		public static Zendenia.LogManager.Data.Entity.Model.StorageManager GetStorageManager()
		{
			return StorageManagerDbContextBase<Zendenia.LogManager.Data.Entity.Model.StorageManager, Zendenia.LogManager.Data.Entity.Model.LogManagerEntities>.GetManager();
		}
		public static Zendenia.LogManager.Data.Entity.Model.StorageManager GetStorageManager(string nameOrConnectionString)
		{
			return StorageManagerDbContextBase<Zendenia.LogManager.Data.Entity.Model.StorageManager, Zendenia.LogManager.Data.Entity.Model.LogManagerEntities>.GetManager(nameOrConnectionString);
		}
		/// <summary>
		/// Private, so instances come from GetManager only.
		/// </summary>
		private StorageManager()
		{
		}
		#endregion
	}
}
