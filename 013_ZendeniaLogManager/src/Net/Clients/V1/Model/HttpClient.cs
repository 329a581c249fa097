/*
 * Exposes three client-side manager objects. Each one is created the first time its property is
 * read and then reused for the life of this instance. Creation uses double-checked locking.
 */
using Zendenia.Data;
using Zendenia.LogManager.Net.Clients.V1.ClientManagers;

namespace Zendenia.LogManager.Net.Clients.V1.Model
{
	public class HttpClient
	{
		/// <summary>
		/// This lock is static, so it is shared by every instance and by all three properties.
		/// Creating a manager in one instance briefly blocks creation in any other.
		/// </summary>
		private static readonly object _mutex = new object();

		private LogScopeManager _LogScopeManager;
		public LogScopeManager LogScopeManager
		{
			get
			{
				// The outer check avoids taking the lock once the manager exists. The inner check
				// makes sure that two threads racing on the first read still produce a single
				// manager.
				if (_LogScopeManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeManager == null)
							_LogScopeManager = new LogScopeManager();
					}
				}
				return _LogScopeManager;
			}
		}

		private LogScopeItemManager _LogScopeItemManager;
		public LogScopeItemManager LogScopeItemManager
		{
			get
			{
				// Uses the same double-checked pattern and shared lock as the property above.
				if (_LogScopeItemManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeItemManager == null)
							_LogScopeItemManager = new LogScopeItemManager();
					}
				}
				return _LogScopeItemManager;
			}
		}

		private LogScopeItemCategoryManager _LogScopeItemCategoryManager;
		public LogScopeItemCategoryManager LogScopeItemCategoryManager
		{
			get
			{
				// Uses the same double-checked pattern and shared lock as the property above.
				if (_LogScopeItemCategoryManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeItemCategoryManager == null)
							_LogScopeItemCategoryManager = new LogScopeItemCategoryManager();
					}
				}
				return _LogScopeItemCategoryManager;
			}
		}
	}
}
