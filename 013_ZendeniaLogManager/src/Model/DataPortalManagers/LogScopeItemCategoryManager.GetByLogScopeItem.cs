/*
 * Fetches category records that belong to log scope items, given one item id, a list of ids or a
 * list of item objects. Overloads without criteria pass null, and the id-based versions then
 * create fresh fetch-list criteria. The item-object overloads reduce the items to ids before
 * handing them to the id-list version, and every id path ends in GetItemsAsync once the id filter
 * is set.
 */
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemCategoryManager<TEntity, TList> : BusinessManagerBase
		where TEntity : ILogScopeItemCategory
		where TList : IEnumerable<ILogScopeItemCategory>
	{
		#region Methods

		public async Task<TList> GetItemsByLogScopeItemsAsync(IEnumerable<long> logScopeItemIds)
		{
			return await GetItemsByLogScopeItemsAsync(logScopeItemIds, null).ConfigureAwait(false);
		}
		public async Task<TList> GetItemsByLogScopeItemsAsync(IEnumerable<long> logScopeItemIds, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			if (criteria == null) criteria = CriteriaManager.NewFetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>();
			// Any filter already on criteria passed in by the caller is replaced rather than
			// extended, so only the item-id condition remains, while the criteria's other settings
			// are kept.
			criteria.Filter = new Filter<LogScopeItemCategoryField>();
			criteria.Filter.AddFilterItem(LogScopeItemCategoryField.LogScopeItemId, ComparisonOperator.Equal, logScopeItemIds);
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}
		public async Task<TList> GetItemsByLogScopeItemsAsync(IEnumerable<ILogScopeItem> items)
		{
			return await GetItemsByLogScopeItemsAsync(items, null).ConfigureAwait(false);
		}
		public async Task<TList> GetItemsByLogScopeItemsAsync(IEnumerable<ILogScopeItem> items, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			// A null item list gives an empty collection without running any query.
			if (items == null) return (TList)DataPortalManager.ResourceManager.CreateLogScopeItemCategoryCollection();
			// Null entries and items with no id are dropped; for example, items with ids 5 and
			// none, plus a null entry, leave just 5.
			var logScopeItemIds = items.Where(x => x != null && x.LogScopeItemId.HasValue).Select(x => x.LogScopeItemId.Value);
			// When no ids remain, the empty collection is returned instead of querying with an
			// empty id filter.
			if (!logScopeItemIds.Any()) return (TList)DataPortalManager.ResourceManager.CreateLogScopeItemCategoryCollection();
			return await GetItemsByLogScopeItemsAsync(logScopeItemIds, criteria).ConfigureAwait(false);
		}
		public async Task<TList> GetItemsByLogScopeItemAsync(long logScopeItemId)
		{
			return await GetItemsByLogScopeItemAsync(logScopeItemId, null).ConfigureAwait(false);
		}
		public async Task<TList> GetItemsByLogScopeItemAsync(long logScopeItemId, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			if (criteria == null) criteria = CriteriaManager.NewFetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>();
			criteria.Filter = new Filter<LogScopeItemCategoryField>();
			criteria.Filter.AddFilterItem(LogScopeItemCategoryField.LogScopeItemId, ComparisonOperator.Equal, logScopeItemId);
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}
		/// <summary>
		/// The given criteria pass straight through; no filter is set here.
		/// </summary>
		public async Task<TEntity> GetItemAsync(FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			return await GetItemAsync(criteria, false).ConfigureAwait(false);
		}
		#endregion
	}
}
