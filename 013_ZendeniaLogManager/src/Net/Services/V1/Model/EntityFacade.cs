/*
 * Exposes the three log-scope entity managers of the V1 model, each created on first read and then
 * reused for the life of this facade. The constructor hands the shared ResourceManager.Current to
 * the base class. Each getter uses double-checked locking on one static mutex. That mutex is
 * shared by every facade instance and by all three properties, so the creation of any manager
 * waits for any other creation under way.
 */
namespace Zendenia.LogManager.Net.Services.V1.Model
{
	/// <summary>Represents an LogManager.NET data model facade.</summary>
	public sealed class EntityFacade : Zendenia.LogManager.Data.Model.EntityFacadeBase
	{
#region Class Members

		/// <summary>Represents an object that is the current object for this type.</summary>
		private static readonly object _mutex = new object();

#endregion
#region Class Properties and Methods

		/// <summary>
		/// Stays null until the LogScopeManager property is first read. The manager is then built
		/// with this facade as its argument.
		/// </summary>
		private Zendenia.LogManager.Data.Model.EntityManagers.LogScopeManager<LogScope, LogScopeCollection> _LogScopeManager;
		/// <summary>Gets the LogScopeManager.</summary>
		public Zendenia.LogManager.Data.Model.EntityManagers.LogScopeManager<LogScope, LogScopeCollection> LogScopeManager
		{
			get
			{
				// The unlocked check lets every read after the first return without taking the
				// lock.
				if (_LogScopeManager == null)
				{
					// The lock is static, so two facades creating managers at the same time also
					// queue here.
					lock (_mutex)
					{
						// The second check is needed because two threads can both pass the first
						// one. Only the thread that gets the lock first constructs the manager;
						// the other finds it set and reuses it.
						if (_LogScopeManager == null)
							_LogScopeManager = new Zendenia.LogManager.Data.Model.EntityManagers.LogScopeManager<LogScope, LogScopeCollection>(this);
					}
				}
				return _LogScopeManager;
			}
		}

		/// <summary>
		/// Lazily created like the LogScopeManager field, under the same static mutex.
		/// </summary>
		private Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemManager<LogScopeItem, LogScopeItemCollection> _LogScopeItemManager;
		/// <summary>Gets the LogScopeItemManager.</summary>
		public Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemManager<LogScopeItem, LogScopeItemCollection> LogScopeItemManager
		{
			get
			{
				if (_LogScopeItemManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeItemManager == null)
							_LogScopeItemManager = new Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemManager<LogScopeItem, LogScopeItemCollection>(this);
					}
				}
				return _LogScopeItemManager;
			}
		}

		/// <summary>
		/// Lazily created like the other two managers, under the same static mutex.
		/// </summary>
		private Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemCategoryManager<LogScopeItemCategory, LogScopeItemCategoryCollection> _LogScopeItemCategoryManager;
		/// <summary>Gets the LogScopeItemCategoryManager.</summary>
		public Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemCategoryManager<LogScopeItemCategory, LogScopeItemCategoryCollection> LogScopeItemCategoryManager
		{
			get
			{
				if (_LogScopeItemCategoryManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeItemCategoryManager == null)
							_LogScopeItemCategoryManager = new Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemCategoryManager<LogScopeItemCategory, LogScopeItemCategoryCollection>(this);
					}
				}
				return _LogScopeItemCategoryManager;
			}
		}

#endregion
#region Constructors and Destructors

		/// <summary>Initializes a new instance of this type.</summary>
		public EntityFacade() : base(Zendenia.LogManager.Net.Services.V1.Model.ResourceManager.Current)
		{
		}

#endregion
	}
}
