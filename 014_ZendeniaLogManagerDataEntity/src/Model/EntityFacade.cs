/*
 * Gives the rest of the system one entry point to the entity managers for scopes, items and
 * categories, each bound to this assembly's entity and collection types. The base is built with
 * the shared ResourceManager, which creates the entities and collections these managers work with.
 * Each manager is created on first read and then reused, so every caller of a facade sees the same
 * manager instance. The entities reach these managers through SystemContext.Current to answer
 * IsDirty.
 */
using Zendenia.LogManager.Data.Model;
using Zendenia.LogManager.Data.Model.EntityManagers;

namespace Zendenia.LogManager.Data.Entity.Model
{
    public sealed class EntityFacade : Zendenia.LogManager.Data.Model.EntityFacadeBase
    {
		#region Private Properties

		/// <summary>
		/// Static, so one lock is shared by all three properties and by every facade instance;
		/// creating any manager in any facade waits on it.
		/// </summary>
		private static readonly object _mutex = new object();
		private Zendenia.LogManager.Data.Model.EntityManagers.LogScopeManager<Zendenia.LogManager.Data.Entity.Entities.LogScope, Zendenia.LogManager.Data.Entity.Entities.LogScopeCollection> _LogScopeManager;
		private Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemManager<Zendenia.LogManager.Data.Entity.Entities.LogScopeItem, Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCollection> _LogScopeItemManager;
		private Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemCategoryManager<Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory, Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategoryCollection> _LogScopeItemCategoryManager;
		#endregion

		#region Public Properties

		public Zendenia.LogManager.Data.Model.EntityManagers.LogScopeManager<Zendenia.LogManager.Data.Entity.Entities.LogScope, Zendenia.LogManager.Data.Entity.Entities.LogScopeCollection> LogScopeManager
		{
			get 
			{ 
				// The outer check skips the lock once a manager exists. The inner check stops a
				// thread that waited on the lock from building a second one.
				if (_LogScopeManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeManager == null)
							_LogScopeManager = new Zendenia.LogManager.Data.Model.EntityManagers.LogScopeManager<Zendenia.LogManager.Data.Entity.Entities.LogScope, Zendenia.LogManager.Data.Entity.Entities.LogScopeCollection>(this);
					}
				}

				return _LogScopeManager; 
			}
		}
		public Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemManager<Zendenia.LogManager.Data.Entity.Entities.LogScopeItem, Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCollection> LogScopeItemManager
		{
			get 
			{ 
				if (_LogScopeItemManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeItemManager == null)
							_LogScopeItemManager = new Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemManager<Zendenia.LogManager.Data.Entity.Entities.LogScopeItem, Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCollection>(this);
					}
				}

				return _LogScopeItemManager; 
			}
		}
		public Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemCategoryManager<Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory, Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategoryCollection> LogScopeItemCategoryManager
		{
			get 
			{ 
				if (_LogScopeItemCategoryManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeItemCategoryManager == null)
							_LogScopeItemCategoryManager = new Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemCategoryManager<Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory, Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategoryCollection>(this);
					}
				}

				return _LogScopeItemCategoryManager; 
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// ResourceManager.Current is one instance for the whole process, so all facades share the
		/// same resource manager.
		/// </summary>
		public EntityFacade()
			: base(Zendenia.LogManager.Data.Entity.Model.ResourceManager.Current)
		{
		}
        #endregion
    }
}
