/*
 * Holds one HttpClient given at construction and hands out three managers. Each manager is built
 * on first access with this portal and that client, then reused. The explicit IDataPortal
 * properties return those same lazily built instances, so callers through the interface and
 * through the class share one manager of each kind.
 */
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager;
using Zendenia.LogManager.Net.Clients.V1.Model;
using Zendenia.LogManager.Data.Model;
using Zendenia.LogManager.Model;
using Zendenia.LogManager.Model.DataPortalManagers;

namespace Zendenia.LogManager.Model.Remote
{
	public sealed class DataPortal : DataPortalBase, IDataPortal
	{
		#region Variables

		/// <summary>
		/// Static, so this one lock object guards manager creation for every DataPortal instance,
		/// not just this one.
		/// </summary>
		private static readonly object _mutex = new object();
		private DataPortalManagers.LogScopeManager _LogScopeManager = null;
		private DataPortalManagers.LogScopeItemManager _LogScopeItemManager = null;
		private DataPortalManagers.LogScopeItemCategoryManager _LogScopeItemCategoryManager = null;

		#endregion

		#region Properties

		public DataPortalManagers.LogScopeManager LogScopeManager
		{
			get
			{
				if (_LogScopeManager == null)
				{
					lock (_mutex)
					{
						// Checked again inside the lock: a thread that waited here would otherwise
						// overwrite a manager another thread created meanwhile.
						if (_LogScopeManager == null)
							_LogScopeManager = new DataPortalManagers.LogScopeManager(this, this.ClientProxy);
					}
				}

				return _LogScopeManager;
			}
		}

		public DataPortalManagers.LogScopeItemManager LogScopeItemManager
		{
			get
			{
				if (_LogScopeItemManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeItemManager == null)
							_LogScopeItemManager = new DataPortalManagers.LogScopeItemManager(this, this.ClientProxy);
					}
				}

				return _LogScopeItemManager;
			}
		}

		public DataPortalManagers.LogScopeItemCategoryManager LogScopeItemCategoryManager
		{
			get
			{
				if (_LogScopeItemCategoryManager == null)
				{
					lock (_mutex)
					{
						if (_LogScopeItemCategoryManager == null)
							_LogScopeItemCategoryManager = new DataPortalManagers.LogScopeItemCategoryManager(this, this.ClientProxy);
					}
				}

				return _LogScopeItemCategoryManager;
			}
		}

		/// <summary>
		/// Forwards to the public property, so the interface path never builds a second manager.
		/// </summary>
		ILogScopeManager IDataPortal.LogScopeManager
		{
			get
			{
				return this.LogScopeManager;
			}
		}

		ILogScopeItemManager IDataPortal.LogScopeItemManager
		{
			get
			{
				return this.LogScopeItemManager;
			}
		}

		ILogScopeItemCategoryManager IDataPortal.LogScopeItemCategoryManager
		{
			get
			{
				return this.LogScopeItemCategoryManager;
			}
		}

		/// <summary>
		/// Set only by the constructor; every manager created here receives this same client.
		/// </summary>
		private HttpClient ClientProxy { get; set; } = null;

		#endregion

		#region Constructors

		public DataPortal(IResourceManager resourceManager, HttpClient httpClient) : base(resourceManager)
		{
			this.ClientProxy = httpClient;
		}

		#endregion
	}
}
