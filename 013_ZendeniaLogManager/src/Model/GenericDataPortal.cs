/*
 * Holds one lazily created manager for each of three log entity kinds, and builds each one with
 * this portal as its constructor argument. Each getter uses double-checked locking: a null check
 * without the lock, then a second check inside it, so two threads racing on first access create
 * only one instance. The lock object is static, so every portal instance shares it.
 */
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.LogManager.Model
{
	public sealed class GenericDataPortal : DataPortalBase
	{
		/// <summary>
		/// Shared by all three getters and every instance, so first-time creation of any manager on
		/// any portal is serialized.
		/// </summary>
		private static readonly object _mutex = new object();

		/// <summary>
		/// Stays null until the matching property is first read; nothing here resets it afterwards.
		/// </summary>
		private Zendenia.LogManager.Model.DataPortalManagers.LogScopeManager<Zendenia.LogManager.Data.ILogScope, IEnumerable<Zendenia.LogManager.Data.ILogScope>> _LogScopeManager;
		private Zendenia.LogManager.Model.DataPortalManagers.LogScopeItemManager<Zendenia.LogManager.Data.ILogScopeItem, IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>> _LogScopeItemManager;
		private Zendenia.LogManager.Model.DataPortalManagers.LogScopeItemCategoryManager<Zendenia.LogManager.Data.ILogScopeItemCategory, IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>> _LogScopeItemCategoryManager;

		public Zendenia.LogManager.Model.DataPortalManagers.LogScopeManager<Zendenia.LogManager.Data.ILogScope, IEnumerable<Zendenia.LogManager.Data.ILogScope>> LogScopeManager
		{
			get
			{
				// The outer check skips the lock once the manager exists. The inner check covers a
				// thread that waited on the lock while another thread created the manager.
				if (_LogScopeManager == null)
					lock (_mutex) { if (_LogScopeManager == null) _LogScopeManager = new Zendenia.LogManager.Model.DataPortalManagers.LogScopeManager<Zendenia.LogManager.Data.ILogScope, IEnumerable<Zendenia.LogManager.Data.ILogScope>>(this); } //double lock
				return _LogScopeManager;
			}
		}
		public Zendenia.LogManager.Model.DataPortalManagers.LogScopeItemManager<Zendenia.LogManager.Data.ILogScopeItem, IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>> LogScopeItemManager
		{
			get
			{
				if (_LogScopeItemManager == null)
					lock (_mutex) { if (_LogScopeItemManager == null) _LogScopeItemManager = new Zendenia.LogManager.Model.DataPortalManagers.LogScopeItemManager<Zendenia.LogManager.Data.ILogScopeItem, IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>>(this); } //double lock
				return _LogScopeItemManager;
			}
		}
		public Zendenia.LogManager.Model.DataPortalManagers.LogScopeItemCategoryManager<Zendenia.LogManager.Data.ILogScopeItemCategory, IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>> LogScopeItemCategoryManager
		{
			get
			{
				if (_LogScopeItemCategoryManager == null)
					lock (_mutex) { if (_LogScopeItemCategoryManager == null) _LogScopeItemCategoryManager = new Zendenia.LogManager.Model.DataPortalManagers.LogScopeItemCategoryManager<Zendenia.LogManager.Data.ILogScopeItemCategory, IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>>(this); } //double lock
				return _LogScopeItemCategoryManager;
			}
		}

		/// <summary>
		/// The resource manager goes to DataPortalBase. No manager is created here; each one is
		/// built on first property access.
		/// </summary>
		public GenericDataPortal(Data.Model.IResourceManager resourceManager) : base(resourceManager)
		{
		}
	}
}
