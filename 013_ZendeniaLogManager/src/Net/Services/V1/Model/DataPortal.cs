/*
 * Exposes one data-portal manager each for log scopes, log scope items and log scope item
 * categories. Each manager is created on first access, with this portal passed to its constructor,
 * and is then reused. All three getters use the same double-checked lock on a shared static
 * object. The base class is given ResourceManager.Current when the portal is constructed. The
 * collections' SaveItemsAsync methods reach these managers through
 * SystemContext.Current.DataPortal.
 */
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.LogManager.Model;
using DataPortalManagers = Zendenia.LogManager.Model.DataPortalManagers;

namespace Zendenia.LogManager.Net.Services.V1.Model
{
	///	<summary>
	///	Provides entity data access to the data persistence tier.
	///	</summary>
	public sealed class DataPortal : DataPortalBase
	{
		/// <summary>
		/// Static, so a single lock is shared by every DataPortal instance and all three
		/// properties; it is held only while a manager is being created.
		/// </summary>
		static readonly object _mutex = new object();
		/// <summary>
		/// Per-instance field, so each DataPortal builds and keeps its own managers.
		/// </summary>
		DataPortalManagers.LogScopeManager<LogScope, LogScopeCollection> _LogScopeManager;
		///	<summary>
		///	Gets the data portal entity manager for the LogScope entity.
		///	</summary>
		public DataPortalManagers.LogScopeManager<LogScope, LogScopeCollection> LogScopeManager
		{
			get
			{
				// The unlocked check lets every call after creation skip the lock entirely.
				if (_LogScopeManager == null)
				{
					lock (_mutex)
					{
						// Checking again inside the lock stops two threads that both passed the
						// first check from each creating a manager.
						if (_LogScopeManager == null)
							_LogScopeManager = new DataPortalManagers.LogScopeManager<LogScope, LogScopeCollection>(this);
					}
				}
				// After the first creation, every call returns that same instance.
				return _LogScopeManager;
			}
		}
		DataPortalManagers.LogScopeItemManager<LogScopeItem, LogScopeItemCollection> _LogScopeItemManager;
		///	<summary>
		///	Gets the data portal entity manager for the LogScopeItem entity.
		///	</summary>
		public DataPortalManagers.LogScopeItemManager<LogScopeItem, LogScopeItemCollection> LogScopeItemManager
		{
			get
			{
				if (_LogScopeItemManager == null)
				{
					lock (_mutex)
					{
						// The same re-check inside the lock keeps creation to a single
						// LogScopeItemManager.
						if (_LogScopeItemManager == null)
							_LogScopeItemManager = new DataPortalManagers.LogScopeItemManager<LogScopeItem, LogScopeItemCollection>(this);
					}
				}
				return _LogScopeItemManager;
			}
		}
		DataPortalManagers.LogScopeItemCategoryManager<LogScopeItemCategory, LogScopeItemCategoryCollection> _LogScopeItemCategoryManager;
		///	<summary>
		///	Gets the data portal entity manager for the LogScopeItemCategory entity.
		///	</summary>
		public DataPortalManagers.LogScopeItemCategoryManager<LogScopeItemCategory, LogScopeItemCategoryCollection> LogScopeItemCategoryManager
		{
			get
			{
				if (_LogScopeItemCategoryManager == null)
				{
					lock (_mutex)
					{
						// The same pattern gives exactly one category manager for each portal
						// instance.
						if (_LogScopeItemCategoryManager == null)
							_LogScopeItemCategoryManager = new DataPortalManagers.LogScopeItemCategoryManager<LogScopeItemCategory, LogScopeItemCategoryCollection>(this);
					}
				}
				return _LogScopeItemCategoryManager;
			}
		}
		///	<summary>
		///	Initializes a new instance of the Zendenia.LogManager.Net.Services.V1.Model.DataPortal class.
		///	</summary>
		public DataPortal() : base(Zendenia.LogManager.Net.Services.V1.Model.ResourceManager.Current)
		{
		}
	}
}
