using Zendenia.AuthorizationManager.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.UI.Entities.Model
{
	/// <summary>
	/// Represents a cache of entities.
	/// </summary>
	public class EntityCache : Zendenia.UI.Entities.EntityCacheBase
	{
		#region Private properties

		private AuthorizationScopeCollection _AuthorizationScopeCache;
		private AuthorizationScopeExportCollection _AuthorizationScopeExportCache;
		private AuthorizationScopeResourceActionCollection _AuthorizationScopeResourceActionCache;
		private AuthorizationScopeResourceActionClaimCollection _AuthorizationScopeResourceActionClaimCache;
		private AuthorizationScopeResourceItemCollection _AuthorizationScopeResourceItemCache;
		private AuthorizationScopeResourceItemClaimCollection _AuthorizationScopeResourceItemClaimCache;
		private AuthorizationScopeUserCollection _AuthorizationScopeUserCache;
		private Dictionary<long, AuthorizationScope> _AuthorizationScopeIndex;
		private Dictionary<long, AuthorizationScopeExport> _AuthorizationScopeExportIndex;
		private Dictionary<long, AuthorizationScopeResourceAction> _AuthorizationScopeResourceActionIndex;
		private Dictionary<long, AuthorizationScopeResourceActionClaim> _AuthorizationScopeResourceActionClaimIndex;
		private Dictionary<long, AuthorizationScopeResourceItem> _AuthorizationScopeResourceItemIndex;
		private Dictionary<long, AuthorizationScopeResourceItemClaim> _AuthorizationScopeResourceItemClaimIndex;
		private Dictionary<string, AuthorizationScopeUser> _AuthorizationScopeUserIndex;
		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets AuthorizationScope cache.
		/// </summary>
		public AuthorizationScopeCollection AuthorizationScopeCache
		{
			// Returns the list as currently held. It may be null before any load or after Clear.
			get { return _AuthorizationScopeCache; }
			private set
			{
				_AuthorizationScopeCache = value;
				// The index is dropped whenever the list is replaced, so the next read of
				// AuthorizationScopeIndex rebuilds it from the new list. Without this, lookups
				// would keep returning entries from the previous list. The field is set directly,
				// so no AuthorizationScopeIndex change notification is raised here.
				_AuthorizationScopeIndex = null;
				OnPropertyChanged("AuthorizationScopeCache");
			}
		}
		/// <summary>
		/// Gets or sets AuthorizationScopeExport cache.
		/// </summary>
		public AuthorizationScopeExportCollection AuthorizationScopeExportCache
		{
			get { return _AuthorizationScopeExportCache; }
			private set
			{
				_AuthorizationScopeExportCache = value;
				// Dropping the index forces a rebuild from the new export list on the next index
				// read, which keeps stale entries out of lookups.
				_AuthorizationScopeExportIndex = null;
				OnPropertyChanged("AuthorizationScopeExportCache");
			}
		}
		/// <summary>
		/// Gets or sets AuthorizationScopeResourceAction cache.
		/// </summary>
		public AuthorizationScopeResourceActionCollection AuthorizationScopeResourceActionCache
		{
			get { return _AuthorizationScopeResourceActionCache; }
			private set
			{
				_AuthorizationScopeResourceActionCache = value;
				// The index is reset together with the list so that the next read rebuilds it from
				// the new items.
				_AuthorizationScopeResourceActionIndex = null;
				OnPropertyChanged("AuthorizationScopeResourceActionCache");
			}
		}
		/// <summary>
		/// Gets or sets AuthorizationScopeResourceActionClaim cache.
		/// </summary>
		public AuthorizationScopeResourceActionClaimCollection AuthorizationScopeResourceActionClaimCache
		{
			get { return _AuthorizationScopeResourceActionClaimCache; }
			private set
			{
				_AuthorizationScopeResourceActionClaimCache = value;
				// Resetting the index here ties its lifetime to the list it was built from.
				_AuthorizationScopeResourceActionClaimIndex = null;
				OnPropertyChanged("AuthorizationScopeResourceActionClaimCache");
			}
		}
		/// <summary>
		/// Gets or sets AuthorizationScopeResourceItem cache.
		/// </summary>
		public AuthorizationScopeResourceItemCollection AuthorizationScopeResourceItemCache
		{
			get { return _AuthorizationScopeResourceItemCache; }
			private set
			{
				_AuthorizationScopeResourceItemCache = value;
				// Clearing the index keeps it in step with the replaced list. It is rebuilt lazily
				// on the next read.
				_AuthorizationScopeResourceItemIndex = null;
				OnPropertyChanged("AuthorizationScopeResourceItemCache");
			}
		}
		/// <summary>
		/// Gets or sets AuthorizationScopeResourceItemClaim cache.
		/// </summary>
		public AuthorizationScopeResourceItemClaimCollection AuthorizationScopeResourceItemClaimCache
		{
			get { return _AuthorizationScopeResourceItemClaimCache; }
			private set
			{
				_AuthorizationScopeResourceItemClaimCache = value;
				// The index is reset so later lookups search the new list, not the old one.
				_AuthorizationScopeResourceItemClaimIndex = null;
				OnPropertyChanged("AuthorizationScopeResourceItemClaimCache");
			}
		}
		/// <summary>
		/// Gets or sets AuthorizationScopeUser cache.
		/// </summary>
		public AuthorizationScopeUserCollection AuthorizationScopeUserCache
		{
			get { return _AuthorizationScopeUserCache; }
			private set
			{
				_AuthorizationScopeUserCache = value;
				// The user index is keyed by string, and it is reset here so the next read
				// recomputes the keys from the new list.
				_AuthorizationScopeUserIndex = null;
				OnPropertyChanged("AuthorizationScopeUserCache");
			}
		}
		/// <summary>
		/// Gets indexed AuthorizationScope cache.
		/// </summary>
		public Dictionary<long, AuthorizationScope> AuthorizationScopeIndex
		{
			get
			{
				if (_AuthorizationScopeIndex == null)
				{
					// While the list is null the index stays null and the getter returns null.
					// Callers that index into the result must load the list first.
					if (AuthorizationScopeCache != null)
						AuthorizationScopeIndex = Zendenia.Collections.EnumerableExtension.ToDictionary(AuthorizationScopeCache, o => o.AuthorizationScopeId.Value, true);
				}
				return _AuthorizationScopeIndex;
			}
			private set
			{
				// Only the lazy build and the cache setter's reset change this field, so the index
				// always reflects the current list or is null.
				_AuthorizationScopeIndex = value;
				OnPropertyChanged("AuthorizationScopeIndex");
			}
		}
		/// <summary>
		/// Gets indexed AuthorizationScopeExport cache.
		/// </summary>
		public Dictionary<long, AuthorizationScopeExport> AuthorizationScopeExportIndex
		{
			get
			{
				if (_AuthorizationScopeExportIndex == null)
				{
					if (AuthorizationScopeExportCache != null)
						AuthorizationScopeExportIndex = Zendenia.Collections.EnumerableExtension.ToDictionary(AuthorizationScopeExportCache, o => o.AuthorizationScopeExportId.Value, true);
				}
				return _AuthorizationScopeExportIndex;
			}
			private set
			{
				_AuthorizationScopeExportIndex = value;
				OnPropertyChanged("AuthorizationScopeExportIndex");
			}
		}
		/// <summary>
		/// Gets indexed AuthorizationScopeResourceAction cache.
		/// </summary>
		public Dictionary<long, AuthorizationScopeResourceAction> AuthorizationScopeResourceActionIndex
		{
			get
			{
				if (_AuthorizationScopeResourceActionIndex == null)
				{
					if (AuthorizationScopeResourceActionCache != null)
						AuthorizationScopeResourceActionIndex = Zendenia.Collections.EnumerableExtension.ToDictionary(AuthorizationScopeResourceActionCache, o => o.AuthorizationScopeResourceActionId.Value, true);
				}
				return _AuthorizationScopeResourceActionIndex;
			}
			private set
			{
				_AuthorizationScopeResourceActionIndex = value;
				OnPropertyChanged("AuthorizationScopeResourceActionIndex");
			}
		}
		/// <summary>
		/// Gets indexed AuthorizationScopeResourceActionClaim cache.
		/// </summary>
		public Dictionary<long, AuthorizationScopeResourceActionClaim> AuthorizationScopeResourceActionClaimIndex
		{
			get
			{
				if (_AuthorizationScopeResourceActionClaimIndex == null)
				{
					if (AuthorizationScopeResourceActionClaimCache != null)
						AuthorizationScopeResourceActionClaimIndex = Zendenia.Collections.EnumerableExtension.ToDictionary(AuthorizationScopeResourceActionClaimCache, o => o.AuthorizationScopeResourceActionClaimId.Value, true);
				}
				return _AuthorizationScopeResourceActionClaimIndex;
			}
			private set
			{
				_AuthorizationScopeResourceActionClaimIndex = value;
				OnPropertyChanged("AuthorizationScopeResourceActionClaimIndex");
			}
		}
		/// <summary>
		/// Gets indexed AuthorizationScopeResourceItem cache.
		/// </summary>
		public Dictionary<long, AuthorizationScopeResourceItem> AuthorizationScopeResourceItemIndex
		{
			get
			{
				if (_AuthorizationScopeResourceItemIndex == null)
				{
					if (AuthorizationScopeResourceItemCache != null)
						AuthorizationScopeResourceItemIndex = Zendenia.Collections.EnumerableExtension.ToDictionary(AuthorizationScopeResourceItemCache, o => o.AuthorizationScopeResourceItemId.Value, true);
				}
				return _AuthorizationScopeResourceItemIndex;
			}
			private set
			{
				_AuthorizationScopeResourceItemIndex = value;
				OnPropertyChanged("AuthorizationScopeResourceItemIndex");
			}
		}
		/// <summary>
		/// Gets indexed AuthorizationScopeResourceItemClaim cache.
		/// </summary>
		public Dictionary<long, AuthorizationScopeResourceItemClaim> AuthorizationScopeResourceItemClaimIndex
		{
			get
			{
				if (_AuthorizationScopeResourceItemClaimIndex == null)
				{
					if (AuthorizationScopeResourceItemClaimCache != null)
						AuthorizationScopeResourceItemClaimIndex = Zendenia.Collections.EnumerableExtension.ToDictionary(AuthorizationScopeResourceItemClaimCache, o => o.AuthorizationScopeResourceItemClaimId.Value, true);
				}
				return _AuthorizationScopeResourceItemClaimIndex;
			}
			private set
			{
				_AuthorizationScopeResourceItemClaimIndex = value;
				OnPropertyChanged("AuthorizationScopeResourceItemClaimIndex");
			}
		}
		/// <summary>
		/// Gets indexed AuthorizationScopeUser cache.
		/// </summary>
		public Dictionary<string, AuthorizationScopeUser> AuthorizationScopeUserIndex
		{
			get
			{
				if (_AuthorizationScopeUserIndex == null)
				{
					if (AuthorizationScopeUserCache != null)
						AuthorizationScopeUserIndex = Zendenia.Collections.EnumerableExtension.ToDictionary(AuthorizationScopeUserCache, o => Zendenia.AuthorizationManager.SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.GetKey((IAuthorizationScopeUser)o), true);
				}
				return _AuthorizationScopeUserIndex;
			}
			private set
			{
				_AuthorizationScopeUserIndex = value;
				OnPropertyChanged("AuthorizationScopeUserIndex");
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Clears entity cache.
		/// </summary>
		public void Clear()
		{
			// Each list is cleared through its property setter, so its index is reset too and a
			// change notification is raised per list. The next Load or Find call fetches from the
			// data service again.
			AuthorizationScopeCache = null;
			AuthorizationScopeExportCache = null;
			AuthorizationScopeResourceActionCache = null;
			AuthorizationScopeResourceActionClaimCache = null;
			AuthorizationScopeResourceItemCache = null;
			AuthorizationScopeResourceItemClaimCache = null;
			AuthorizationScopeUserCache = null;
		}
		/// <summary>
		/// Loads AuthorizationScope cache.
		/// </summary>
		/// <param name="item">AuthorizationScope collection.</param>
		public void LoadAuthorizationScopeCache(AuthorizationScopeCollection item)
		{
			// Passing false keeps a list already held. Use the overload with refresh to force
			// replacement.
			LoadAuthorizationScopeCache(item, false);
		}
		/// <summary>
		/// Loads AuthorizationScope cache.
		/// </summary>
		/// <param name="item">AuthorizationScope collection.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public void LoadAuthorizationScopeCache(AuthorizationScopeCollection item, bool refresh)
		{
			// The non-short-circuit | is used, but both operands are plain reads, so it behaves
			// like ||. Without refresh, a list already held is kept and the supplied item is
			// ignored. With refresh, the item replaces it even when it is null, which empties this
			// list.
			if (AuthorizationScopeCache == null | refresh)
				AuthorizationScopeCache = item;
		}
		/// <summary>
		/// Loads AuthorizationScope cache.
		/// </summary>
		public async Task<AuthorizationScopeCollection> LoadAuthorizationScopeCacheAsync()
		{
			// Delegates with refresh false, so the data service is called only when no list is
			// held yet.
			return await LoadAuthorizationScopeCacheAsync(false).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads AuthorizationScope cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeCollection> LoadAuthorizationScopeCacheAsync(bool refresh)
		{
			// Two overlapping calls that both see a null list will both fetch, and whichever
			// assignment runs last is the one kept. With refresh true, a fetch always runs, even
			// if a list is already held.
			if (AuthorizationScopeCache == null | refresh)
				AuthorizationScopeCache = await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync().ConfigureAwait(false);
			return AuthorizationScopeCache;
		}
		/// <summary>
		/// Loads AuthorizationScope cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		/// <param name="criteria">The fetch criteria.</param>
		/// <param name="strategyContext">Specifies the feature specific parameters.</param>
		public async Task<AuthorizationScopeCollection> LoadAuthorizationScopeCacheAsync(bool refresh, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// The filtered result replaces the whole cached list. A later call without refresh
			// sees a non-null list and returns this filtered set rather than fetching everything,
			// and Find lookups search only this subset.
			if (AuthorizationScopeCache == null | refresh)
				AuthorizationScopeCache = await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync(criteria, strategyContext).ConfigureAwait(false);
			return AuthorizationScopeCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeExport cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeExport collection.</param>
		public void LoadAuthorizationScopeExportCache(AuthorizationScopeExportCollection item)
		{
			LoadAuthorizationScopeExportCache(item, false);
		}
		/// <summary>
		/// Loads AuthorizationScopeExport cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeExport collection.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public void LoadAuthorizationScopeExportCache(AuthorizationScopeExportCollection item, bool refresh)
		{
			// Without refresh, a list already held wins and the supplied item is discarded.
			if (AuthorizationScopeExportCache == null | refresh)
				AuthorizationScopeExportCache = item;
		}
		/// <summary>
		/// Loads AuthorizationScopeExport cache.
		/// </summary>
		public async Task<AuthorizationScopeExportCollection> LoadAuthorizationScopeExportCacheAsync()
		{
			return await LoadAuthorizationScopeExportCacheAsync(false).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads AuthorizationScopeExport cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeExportCollection> LoadAuthorizationScopeExportCacheAsync(bool refresh)
		{
			if (AuthorizationScopeExportCache == null | refresh)
				AuthorizationScopeExportCache = await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.GetItemsAsync().ConfigureAwait(false);
			return AuthorizationScopeExportCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeExport cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		/// <param name="criteria">The fetch criteria.</param>
		/// <param name="strategyContext">Specifies the feature specific parameters.</param>
		public async Task<AuthorizationScopeExportCollection> LoadAuthorizationScopeExportCacheAsync(bool refresh, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeExportField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeExportRelation> criteria, string strategyContext)
		{
			if (AuthorizationScopeExportCache == null | refresh)
				AuthorizationScopeExportCache = await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.GetItemsAsync(criteria, strategyContext).ConfigureAwait(false);
			return AuthorizationScopeExportCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceAction cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeResourceAction collection.</param>
		public void LoadAuthorizationScopeResourceActionCache(AuthorizationScopeResourceActionCollection item)
		{
			LoadAuthorizationScopeResourceActionCache(item, false);
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceAction cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeResourceAction collection.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public void LoadAuthorizationScopeResourceActionCache(AuthorizationScopeResourceActionCollection item, bool refresh)
		{
			if (AuthorizationScopeResourceActionCache == null | refresh)
				AuthorizationScopeResourceActionCache = item;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceAction cache.
		/// </summary>
		public async Task<AuthorizationScopeResourceActionCollection> LoadAuthorizationScopeResourceActionCacheAsync()
		{
			return await LoadAuthorizationScopeResourceActionCacheAsync(false).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceAction cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeResourceActionCollection> LoadAuthorizationScopeResourceActionCacheAsync(bool refresh)
		{
			if (AuthorizationScopeResourceActionCache == null | refresh)
				AuthorizationScopeResourceActionCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.GetItemsAsync().ConfigureAwait(false);
			return AuthorizationScopeResourceActionCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceAction cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		/// <param name="criteria">The fetch criteria.</param>
		/// <param name="strategyContext">Specifies the feature specific parameters.</param>
		public async Task<AuthorizationScopeResourceActionCollection> LoadAuthorizationScopeResourceActionCacheAsync(bool refresh, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceActionField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeResourceActionRelation> criteria, string strategyContext)
		{
			if (AuthorizationScopeResourceActionCache == null | refresh)
				AuthorizationScopeResourceActionCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.GetItemsAsync(criteria, strategyContext).ConfigureAwait(false);
			return AuthorizationScopeResourceActionCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceActionClaim cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeResourceActionClaim collection.</param>
		public void LoadAuthorizationScopeResourceActionClaimCache(AuthorizationScopeResourceActionClaimCollection item)
		{
			LoadAuthorizationScopeResourceActionClaimCache(item, false);
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceActionClaim cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeResourceActionClaim collection.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public void LoadAuthorizationScopeResourceActionClaimCache(AuthorizationScopeResourceActionClaimCollection item, bool refresh)
		{
			if (AuthorizationScopeResourceActionClaimCache == null | refresh)
				AuthorizationScopeResourceActionClaimCache = item;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceActionClaim cache.
		/// </summary>
		public async Task<AuthorizationScopeResourceActionClaimCollection> LoadAuthorizationScopeResourceActionClaimCacheAsync()
		{
			return await LoadAuthorizationScopeResourceActionClaimCacheAsync(false).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceActionClaim cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeResourceActionClaimCollection> LoadAuthorizationScopeResourceActionClaimCacheAsync(bool refresh)
		{
			if (AuthorizationScopeResourceActionClaimCache == null | refresh)
				AuthorizationScopeResourceActionClaimCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.GetItemsAsync().ConfigureAwait(false);
			return AuthorizationScopeResourceActionClaimCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceActionClaim cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		/// <param name="criteria">The fetch criteria.</param>
		/// <param name="strategyContext">Specifies the feature specific parameters.</param>
		public async Task<AuthorizationScopeResourceActionClaimCollection> LoadAuthorizationScopeResourceActionClaimCacheAsync(bool refresh, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceActionClaimField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeResourceActionClaimRelation> criteria, string strategyContext)
		{
			if (AuthorizationScopeResourceActionClaimCache == null | refresh)
				AuthorizationScopeResourceActionClaimCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.GetItemsAsync(criteria, strategyContext).ConfigureAwait(false);
			return AuthorizationScopeResourceActionClaimCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItem cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeResourceItem collection.</param>
		public void LoadAuthorizationScopeResourceItemCache(AuthorizationScopeResourceItemCollection item)
		{
			LoadAuthorizationScopeResourceItemCache(item, false);
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItem cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeResourceItem collection.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public void LoadAuthorizationScopeResourceItemCache(AuthorizationScopeResourceItemCollection item, bool refresh)
		{
			if (AuthorizationScopeResourceItemCache == null | refresh)
				AuthorizationScopeResourceItemCache = item;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItem cache.
		/// </summary>
		public async Task<AuthorizationScopeResourceItemCollection> LoadAuthorizationScopeResourceItemCacheAsync()
		{
			return await LoadAuthorizationScopeResourceItemCacheAsync(false).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItem cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeResourceItemCollection> LoadAuthorizationScopeResourceItemCacheAsync(bool refresh)
		{
			if (AuthorizationScopeResourceItemCache == null | refresh)
				AuthorizationScopeResourceItemCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.GetItemsAsync().ConfigureAwait(false);
			return AuthorizationScopeResourceItemCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItem cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		/// <param name="criteria">The fetch criteria.</param>
		/// <param name="strategyContext">Specifies the feature specific parameters.</param>
		public async Task<AuthorizationScopeResourceItemCollection> LoadAuthorizationScopeResourceItemCacheAsync(bool refresh, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceItemField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeResourceItemRelation> criteria, string strategyContext)
		{
			if (AuthorizationScopeResourceItemCache == null | refresh)
				AuthorizationScopeResourceItemCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.GetItemsAsync(criteria, strategyContext).ConfigureAwait(false);
			return AuthorizationScopeResourceItemCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItemClaim cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeResourceItemClaim collection.</param>
		public void LoadAuthorizationScopeResourceItemClaimCache(AuthorizationScopeResourceItemClaimCollection item)
		{
			LoadAuthorizationScopeResourceItemClaimCache(item, false);
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItemClaim cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeResourceItemClaim collection.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public void LoadAuthorizationScopeResourceItemClaimCache(AuthorizationScopeResourceItemClaimCollection item, bool refresh)
		{
			if (AuthorizationScopeResourceItemClaimCache == null | refresh)
				AuthorizationScopeResourceItemClaimCache = item;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItemClaim cache.
		/// </summary>
		public async Task<AuthorizationScopeResourceItemClaimCollection> LoadAuthorizationScopeResourceItemClaimCacheAsync()
		{
			return await LoadAuthorizationScopeResourceItemClaimCacheAsync(false).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItemClaim cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeResourceItemClaimCollection> LoadAuthorizationScopeResourceItemClaimCacheAsync(bool refresh)
		{
			if (AuthorizationScopeResourceItemClaimCache == null | refresh)
				AuthorizationScopeResourceItemClaimCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.GetItemsAsync().ConfigureAwait(false);
			return AuthorizationScopeResourceItemClaimCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceItemClaim cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		/// <param name="criteria">The fetch criteria.</param>
		/// <param name="strategyContext">Specifies the feature specific parameters.</param>
		public async Task<AuthorizationScopeResourceItemClaimCollection> LoadAuthorizationScopeResourceItemClaimCacheAsync(bool refresh, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceItemClaimField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeResourceItemClaimRelation> criteria, string strategyContext)
		{
			if (AuthorizationScopeResourceItemClaimCache == null | refresh)
				AuthorizationScopeResourceItemClaimCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.GetItemsAsync(criteria, strategyContext).ConfigureAwait(false);
			return AuthorizationScopeResourceItemClaimCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeUser cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeUser collection.</param>
		public void LoadAuthorizationScopeUserCache(AuthorizationScopeUserCollection item)
		{
			LoadAuthorizationScopeUserCache(item, false);
		}
		/// <summary>
		/// Loads AuthorizationScopeUser cache.
		/// </summary>
		/// <param name="item">AuthorizationScopeUser collection.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public void LoadAuthorizationScopeUserCache(AuthorizationScopeUserCollection item, bool refresh)
		{
			// Without refresh, a list already held wins. With refresh, a null item clears the user
			// list and its index.
			if (AuthorizationScopeUserCache == null | refresh)
				AuthorizationScopeUserCache = item;
		}
		/// <summary>
		/// Loads AuthorizationScopeUser cache.
		/// </summary>
		public async Task<AuthorizationScopeUserCollection> LoadAuthorizationScopeUserCacheAsync()
		{
			return await LoadAuthorizationScopeUserCacheAsync(false).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads AuthorizationScopeUser cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeUserCollection> LoadAuthorizationScopeUserCacheAsync(bool refresh)
		{
			if (AuthorizationScopeUserCache == null | refresh)
				AuthorizationScopeUserCache = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetItemsAsync().ConfigureAwait(false);
			return AuthorizationScopeUserCache;
		}
		/// <summary>
		/// Loads AuthorizationScopeUser cache.
		/// </summary>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		/// <param name="criteria">The fetch criteria.</param>
		/// <param name="strategyContext">Specifies the feature specific parameters.</param>
		public async Task<AuthorizationScopeUserCollection> LoadAuthorizationScopeUserCacheAsync(bool refresh, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeUserField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeUserRelation> criteria, string strategyContext)
		{
			// A filtered fetch here becomes the whole user cache, so later unfiltered loads return
			// only this subset until a refresh or Clear.
			if (AuthorizationScopeUserCache == null | refresh)
				AuthorizationScopeUserCache = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetItemsAsync(criteria, strategyContext).ConfigureAwait(false);
			return AuthorizationScopeUserCache;
		}
		/// <summary>
		/// Finds AuthorizationScope using primary key.
		/// </summary>
		/// <param name="authorizationScopeId">Specifies a value for AuthorizationScopeId.</param>
		public async Task<AuthorizationScope> FindAuthorizationScopeAsync(long authorizationScopeId)
		{
			// Delegates with refresh false, so a loaded list is searched without contacting the
			// data service.
			return await FindAuthorizationScopeAsync(authorizationScopeId, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Finds AuthorizationScope using primary key.
		/// </summary>
		/// <param name="authorizationScopeId">Specifies a value for AuthorizationScopeId.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScope> FindAuthorizationScopeAsync(long authorizationScopeId, bool refresh)
		{
			// The list must be loaded before the index is read, because the index is built lazily
			// from it. With refresh true, the whole list is fetched again before this single
			// lookup.
			await LoadAuthorizationScopeCacheAsync(refresh).ConfigureAwait(false);
			AuthorizationScope item;
			// TryGetValue is called on the index directly, so this relies on the load above
			// leaving a non-null list. A list that is still null yields a null index.
			if (AuthorizationScopeIndex.TryGetValue(authorizationScopeId, out item))
				return item;
			// A key absent from the cached list gives null, not an exception. After a criteria
			// load, this includes rows that exist but were filtered out.
			return null;
		}
		/// <summary>
		/// Finds AuthorizationScopeExport using primary key.
		/// </summary>
		/// <param name="authorizationScopeExportId">Specifies a value for AuthorizationScopeExportId.</param>
		public async Task<AuthorizationScopeExport> FindAuthorizationScopeExportAsync(long authorizationScopeExportId)
		{
			return await FindAuthorizationScopeExportAsync(authorizationScopeExportId, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Finds AuthorizationScopeExport using primary key.
		/// </summary>
		/// <param name="authorizationScopeExportId">Specifies a value for AuthorizationScopeExportId.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeExport> FindAuthorizationScopeExportAsync(long authorizationScopeExportId, bool refresh)
		{
			await LoadAuthorizationScopeExportCacheAsync(refresh).ConfigureAwait(false);
			AuthorizationScopeExport item;
			if (AuthorizationScopeExportIndex.TryGetValue(authorizationScopeExportId, out item))
				return item;
			return null;
		}
		/// <summary>
		/// Finds AuthorizationScopeResourceAction using primary key.
		/// </summary>
		/// <param name="authorizationScopeResourceActionId">Specifies a value for AuthorizationScopeResourceActionId.</param>
		public async Task<AuthorizationScopeResourceAction> FindAuthorizationScopeResourceActionAsync(long authorizationScopeResourceActionId)
		{
			return await FindAuthorizationScopeResourceActionAsync(authorizationScopeResourceActionId, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Finds AuthorizationScopeResourceAction using primary key.
		/// </summary>
		/// <param name="authorizationScopeResourceActionId">Specifies a value for AuthorizationScopeResourceActionId.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeResourceAction> FindAuthorizationScopeResourceActionAsync(long authorizationScopeResourceActionId, bool refresh)
		{
			await LoadAuthorizationScopeResourceActionCacheAsync(refresh).ConfigureAwait(false);
			AuthorizationScopeResourceAction item;
			if (AuthorizationScopeResourceActionIndex.TryGetValue(authorizationScopeResourceActionId, out item))
				return item;
			return null;
		}
		/// <summary>
		/// Finds AuthorizationScopeResourceActionClaim using primary key.
		/// </summary>
		/// <param name="authorizationScopeResourceActionClaimId">Specifies a value for AuthorizationScopeResourceActionClaimId.</param>
		public async Task<AuthorizationScopeResourceActionClaim> FindAuthorizationScopeResourceActionClaimAsync(long authorizationScopeResourceActionClaimId)
		{
			return await FindAuthorizationScopeResourceActionClaimAsync(authorizationScopeResourceActionClaimId, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Finds AuthorizationScopeResourceActionClaim using primary key.
		/// </summary>
		/// <param name="authorizationScopeResourceActionClaimId">Specifies a value for AuthorizationScopeResourceActionClaimId.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeResourceActionClaim> FindAuthorizationScopeResourceActionClaimAsync(long authorizationScopeResourceActionClaimId, bool refresh)
		{
			await LoadAuthorizationScopeResourceActionClaimCacheAsync(refresh).ConfigureAwait(false);
			AuthorizationScopeResourceActionClaim item;
			if (AuthorizationScopeResourceActionClaimIndex.TryGetValue(authorizationScopeResourceActionClaimId, out item))
				return item;
			return null;
		}
		/// <summary>
		/// Finds AuthorizationScopeResourceItem using primary key.
		/// </summary>
		/// <param name="authorizationScopeResourceItemId">Specifies a value for AuthorizationScopeResourceItemId.</param>
		public async Task<AuthorizationScopeResourceItem> FindAuthorizationScopeResourceItemAsync(long authorizationScopeResourceItemId)
		{
			return await FindAuthorizationScopeResourceItemAsync(authorizationScopeResourceItemId, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Finds AuthorizationScopeResourceItem using primary key.
		/// </summary>
		/// <param name="authorizationScopeResourceItemId">Specifies a value for AuthorizationScopeResourceItemId.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeResourceItem> FindAuthorizationScopeResourceItemAsync(long authorizationScopeResourceItemId, bool refresh)
		{
			await LoadAuthorizationScopeResourceItemCacheAsync(refresh).ConfigureAwait(false);
			AuthorizationScopeResourceItem item;
			if (AuthorizationScopeResourceItemIndex.TryGetValue(authorizationScopeResourceItemId, out item))
				return item;
			return null;
		}
		/// <summary>
		/// Finds AuthorizationScopeResourceItemClaim using primary key.
		/// </summary>
		/// <param name="authorizationScopeResourceItemClaimId">Specifies a value for AuthorizationScopeResourceItemClaimId.</param>
		public async Task<AuthorizationScopeResourceItemClaim> FindAuthorizationScopeResourceItemClaimAsync(long authorizationScopeResourceItemClaimId)
		{
			return await FindAuthorizationScopeResourceItemClaimAsync(authorizationScopeResourceItemClaimId, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Finds AuthorizationScopeResourceItemClaim using primary key.
		/// </summary>
		/// <param name="authorizationScopeResourceItemClaimId">Specifies a value for AuthorizationScopeResourceItemClaimId.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeResourceItemClaim> FindAuthorizationScopeResourceItemClaimAsync(long authorizationScopeResourceItemClaimId, bool refresh)
		{
			await LoadAuthorizationScopeResourceItemClaimCacheAsync(refresh).ConfigureAwait(false);
			AuthorizationScopeResourceItemClaim item;
			if (AuthorizationScopeResourceItemClaimIndex.TryGetValue(authorizationScopeResourceItemClaimId, out item))
				return item;
			return null;
		}
		/// <summary>
		/// Finds AuthorizationScopeUser using primary key.
		/// </summary>
		/// <param name="authorizationScopeId">Specifies a value for AuthorizationScopeId.</param>
		/// <param name="userId">Specifies a value for UserId.</param>
		public async Task<AuthorizationScopeUser> FindAuthorizationScopeUserAsync(long authorizationScopeId, string userId)
		{
			return await FindAuthorizationScopeUserAsync(authorizationScopeId, userId, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Finds AuthorizationScopeUser using primary key.
		/// </summary>
		/// <param name="authorizationScopeId">Specifies a value for AuthorizationScopeId.</param>
		/// <param name="userId">Specifies a value for UserId.</param>
		/// <param name="refresh">Indicates whether to reload the cache.</param>
		public async Task<AuthorizationScopeUser> FindAuthorizationScopeUserAsync(long authorizationScopeId, string userId, bool refresh)
		{
			// Loads the users first so the string-keyed index can be built from them.
			await LoadAuthorizationScopeUserCacheAsync(refresh).ConfigureAwait(false);
			AuthorizationScopeUser item;
			// The key is built with the same manager GetKey used to fill the index, here from the
			// id pair instead of an entity. A pair with no entry returns null rather than
			// throwing.
			if (AuthorizationScopeUserIndex.TryGetValue(Zendenia.AuthorizationManager.SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.GetKey(authorizationScopeId, userId), out item))
				return item;
			return null;
		}
		#endregion
	}
}
