/*
 * Keeps three in-memory entity collections (log scopes, scope items and item categories) and
 * builds lookup dictionaries over them on first read. Each collection is filled either from a
 * caller-supplied collection or by fetching all items through SystemContext.Current.DataPortal.
 * Replacing a collection through its private setter discards the matching dictionary, so the next
 * read rebuilds it from the new data. The Find methods first ensure the collection is loaded, then
 * look the key up in the dictionary and return null on a miss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Zendenia.Collections;
#pragma warning disable 1591

namespace Zendenia.LogManager.Net.Services.V1.Model
{
	/// <summary>
	/// Holds no locking of its own, and every member reads or writes the same six fields, so
	/// callers share one view of the cached data.
	/// </summary>
	public class EntityCache
	{
		#region Properties

		private LogScopeCollection _LogScopeCache;
		public LogScopeCollection LogScopeCache
		{
			get { return this._LogScopeCache; }
			// Dropping the index here is what keeps LogScopeIndex in step with the collection;
			// without it, lookups would keep returning entities from the replaced collection.
			private set { this._LogScopeCache = value; this._LogScopeIndex = null; }
		}

		private LogScopeItemCollection _LogScopeItemCache;
		public LogScopeItemCollection LogScopeItemCache
		{
			get { return this._LogScopeItemCache; }
			private set { this._LogScopeItemCache = value; this._LogScopeItemIndex = null; }
		}

		private LogScopeItemCategoryCollection _LogScopeItemCategoryCache;
		public LogScopeItemCategoryCollection LogScopeItemCategoryCache
		{
			get { return this._LogScopeItemCategoryCache; }
			private set { this._LogScopeItemCategoryCache = value; this._LogScopeItemCategoryIndex = null; }
		}

		private Dictionary<long, LogScope> _LogScopeIndex;
		public Dictionary<long, LogScope> LogScopeIndex
		{
			get
			{
				// The index is built lazily on the first read after the collection changes, and is
				// reused until the collection setter runs again.
				if (this._LogScopeIndex == null)
				{
					// While no collection is loaded, the getter returns null rather than an empty
					// dictionary.
					if (this.LogScopeCache != null)
						this.LogScopeIndex = this.LogScopeCache.ToDictionary(o => o.LogScopeId.Value, true);
				}
				return this._LogScopeIndex;
			}
			private set
			{
				this._LogScopeIndex = value;
			}
		}

		private Dictionary<long, LogScopeItem> _LogScopeItemIndex;
		public Dictionary<long, LogScopeItem> LogScopeItemIndex
		{
			get
			{
				if (this._LogScopeItemIndex == null)
				{
					if (this.LogScopeItemCache != null)
						this.LogScopeItemIndex = this.LogScopeItemCache.ToDictionary(o => o.LogScopeItemId.Value, true);
				}
				return this._LogScopeItemIndex;
			}
			private set
			{
				this._LogScopeItemIndex = value;
			}
		}

		private Dictionary<string, LogScopeItemCategory> _LogScopeItemCategoryIndex;
		public Dictionary<string, LogScopeItemCategory> LogScopeItemCategoryIndex
		{
			get
			{
				if (this._LogScopeItemCategoryIndex == null)
				{
					// Keys come from the category manager's GetKey for the entity, and
					// FindLogScopeItemCategoryAsync looks up with GetKey(category,
					// logScopeItemId), so both overloads must yield equal keys for the same
					// category and item id.
					if (this.LogScopeItemCategoryCache != null)
						this.LogScopeItemCategoryIndex = this.LogScopeItemCategoryCache.ToDictionary(o => SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.GetKey((Zendenia.LogManager.Data.ILogScopeItemCategory)o), true);
				}
				return this._LogScopeItemCategoryIndex;
			}
			private set
			{
				this._LogScopeItemCategoryIndex = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Going through the setters rather than the fields also discards all three indexes, so the
		/// next Find or Load refetches and reindexes.
		/// </summary>
		public void Clear()
		{
			this.LogScopeCache = null;
			this.LogScopeItemCache = null;
			this.LogScopeItemCategoryCache = null;
		}

		public void LoadLogScopeCache(LogScopeCollection item)
		{
			this.LoadLogScopeCache(item, false);
		}

		/// <summary>
		/// Without refresh, a supplied collection is ignored once one is cached:
		/// LoadLogScopeCache(a) then LoadLogScopeCache(b) keeps a, while LoadLogScopeCache(b, true)
		/// replaces it with b and drops the index.
		/// </summary>
		public void LoadLogScopeCache(LogScopeCollection item, bool refresh)
		{
			if (this.LogScopeCache == null || refresh)
				this.LogScopeCache = item;
		}

		public async Task<LogScopeCollection> LoadLogScopeCacheAsync()
		{
			return await this.LoadLogScopeCacheAsync(false).ConfigureAwait(false);
		}

		/// <summary>
		/// Fetches every scope from the data portal only when nothing is cached or refresh is set,
		/// and otherwise returns the cached collection without a call.
		/// </summary>
		public async Task<LogScopeCollection> LoadLogScopeCacheAsync(bool refresh)
		{
			if (this.LogScopeCache == null || refresh)
				this.LogScopeCache = await SystemContext.Current.DataPortal.LogScopeManager.GetItemsAsync().ConfigureAwait(false);
			return this.LogScopeCache;
		}

		public void LoadLogScopeItemCache(LogScopeItemCollection item)
		{
			this.LoadLogScopeItemCache(item, false);
		}

		public void LoadLogScopeItemCache(LogScopeItemCollection item, bool refresh)
		{
			if (this.LogScopeItemCache == null || refresh)
				this.LogScopeItemCache = item;
		}

		public async Task<LogScopeItemCollection> LoadLogScopeItemCacheAsync()
		{
			return await this.LoadLogScopeItemCacheAsync(false).ConfigureAwait(false);
		}

		public async Task<LogScopeItemCollection> LoadLogScopeItemCacheAsync(bool refresh)
		{
			if (this.LogScopeItemCache == null || refresh)
				this.LogScopeItemCache = await SystemContext.Current.DataPortal.LogScopeItemManager.GetItemsAsync().ConfigureAwait(false);
			return this.LogScopeItemCache;
		}

		public void LoadLogScopeItemCategoryCache(LogScopeItemCategoryCollection item)
		{
			this.LoadLogScopeItemCategoryCache(item, false);
		}

		public void LoadLogScopeItemCategoryCache(LogScopeItemCategoryCollection item, bool refresh)
		{
			if (this.LogScopeItemCategoryCache == null || refresh)
				this.LogScopeItemCategoryCache = item;
		}

		public async Task<LogScopeItemCategoryCollection> LoadLogScopeItemCategoryCacheAsync()
		{
			return await this.LoadLogScopeItemCategoryCacheAsync(false).ConfigureAwait(false);
		}

		public async Task<LogScopeItemCategoryCollection> LoadLogScopeItemCategoryCacheAsync(bool refresh)
		{
			if (this.LogScopeItemCategoryCache == null || refresh)
				this.LogScopeItemCategoryCache = await SystemContext.Current.DataPortal.LogScopeItemCategoryManager.GetItemsAsync().ConfigureAwait(false);
			return this.LogScopeItemCategoryCache;
		}

		public async Task<LogScope> FindLogScopeAsync(long logScopeId)
		{
			return await this.FindLogScopeAsync(logScopeId, false).ConfigureAwait(false);
		}

		/// <summary>
		/// With refresh false, repeated lookups cost one dictionary probe after the first load.
		/// With refresh true, every call refetches all scopes and rebuilds the index.
		/// </summary>
		public async Task<LogScope> FindLogScopeAsync(long logScopeId, bool refresh)
		{
			// Loading first ensures LogScopeIndex has a collection to build from before
			// TryGetValue is called.
			await this.LoadLogScopeCacheAsync(refresh).ConfigureAwait(false);
			LogScope item;
			// An unknown id yields null instead of throwing, so callers must check the result.
			if (this.LogScopeIndex.TryGetValue(logScopeId, out item))
				return item;
			return null;
		}

		public async Task<LogScopeItem> FindLogScopeItemAsync(long logScopeItemId)
		{
			return await this.FindLogScopeItemAsync(logScopeItemId, false).ConfigureAwait(false);
		}

		public async Task<LogScopeItem> FindLogScopeItemAsync(long logScopeItemId, bool refresh)
		{
			await this.LoadLogScopeItemCacheAsync(refresh).ConfigureAwait(false);
			LogScopeItem item;
			if (this.LogScopeItemIndex.TryGetValue(logScopeItemId, out item))
				return item;
			return null;
		}

		public async Task<LogScopeItemCategory> FindLogScopeItemCategoryAsync(string category, long logScopeItemId)
		{
			return await this.FindLogScopeItemCategoryAsync(category, logScopeItemId, false).ConfigureAwait(false);
		}

		/// <summary>
		/// The category index is keyed by the combined category and item id, so the same category
		/// name under two scope items is found as two separate entries.
		/// </summary>
		public async Task<LogScopeItemCategory> FindLogScopeItemCategoryAsync(string category, long logScopeItemId, bool refresh)
		{
			await this.LoadLogScopeItemCategoryCacheAsync(refresh).ConfigureAwait(false);
			LogScopeItemCategory item;
			if (this.LogScopeItemCategoryIndex.TryGetValue(SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.GetKey(category, logScopeItemId), out item))
				return item;
			return null;
		}

		#endregion
	}
}
