/*
 * Acts as the local data portal, handing out three manager objects, each created on first access
 * and reused for the life of the instance. Every manager is built with this portal as its
 * argument. The explicit interface members forward to the public properties, so both paths return
 * the same objects.
 */
using Zendenia.Business;
using Zendenia.LogManager.Model;
using Zendenia.LogManager.Model.Local.DataPortalManagers;

namespace Zendenia.LogManager.Model.Local
{
	public sealed class DataPortal : DataPortalBase, IDataPortal
	{
		#region Private Fields

		/// <summary>
		/// This lock object is static, so it is shared by every DataPortal instance and all three
		/// properties, and creating a manager in one portal blocks creation in any other.
		/// </summary>
		private static readonly object _mutex = new object();
		private LogScopeManager _LogScopeManager;
		private LogScopeItemManager _LogScopeItemManager;
		private LogScopeItemCategoryManager _LogScopeItemCategoryManager;

		#endregion

		#region Public Properties

		public LogScopeManager LogScopeManager
		{
			get
			{
				if (this._LogScopeManager == null)
				{
					// The null check is repeated inside the lock so two threads that both saw null
					// do not each build a manager; the second finds the field set and returns it.
					lock (_mutex)
					{
						if (this._LogScopeManager == null)
							this._LogScopeManager = new LogScopeManager(this);
					}
				}
				return this._LogScopeManager;
			}
		}

		public LogScopeItemManager LogScopeItemManager
		{
			get
			{
				if (this._LogScopeItemManager == null)
				{
					lock (_mutex)
					{
						if (this._LogScopeItemManager == null)
							this._LogScopeItemManager = new LogScopeItemManager(this);
					}
				}
				return this._LogScopeItemManager;
			}
		}

		public LogScopeItemCategoryManager LogScopeItemCategoryManager
		{
			get
			{
				if (this._LogScopeItemCategoryManager == null)
				{
					lock (_mutex)
					{
						if (this._LogScopeItemCategoryManager == null)
							this._LogScopeItemCategoryManager = new LogScopeItemCategoryManager(this);
					}
				}
				return this._LogScopeItemCategoryManager;
			}
		}

		#endregion

		#region Constructors

		public DataPortal(Zendenia.LogManager.Data.Model.IResourceManager resourceManager) : base(resourceManager)
		{
		}

		#endregion

		#region IDataPortal implementation

        Model.DataPortalManagers.ILogScopeManager IDataPortal.LogScopeManager { get { return this.LogScopeManager; } }
        Model.DataPortalManagers.ILogScopeItemManager IDataPortal.LogScopeItemManager { get { return this.LogScopeItemManager; } }
		Model.DataPortalManagers.ILogScopeItemCategoryManager IDataPortal.LogScopeItemCategoryManager { get { return this.LogScopeItemCategoryManager; } }

        #endregion
	}
}
