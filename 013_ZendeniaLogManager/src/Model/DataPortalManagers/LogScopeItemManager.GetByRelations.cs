/*
 * Fetches lists of log scope items by a set of ids: ids taken from related category objects, log
 * scope ids, or item primary keys. Each overload without criteria passes null criteria to a
 * sibling that takes them. Each overload that builds a query creates new fetch-list criteria when
 * none are given, sets their filter to one equality item on a single field with the id collection
 * as its value, and hands the criteria to GetItemsAsync. A criteria object passed in by a caller
 * is changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using T = Zendenia.LogManager.Data.ILogScopeItem;
using F = Zendenia.Data.FilterCriteriaBase<Zendenia.LogManager.Data.Fields.LogScopeItemField>;
using C = Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase where TEntity : T where TList : IEnumerable<T>
	{
		public virtual async Task<TList> GetItemsByLogScopeItemCategoriesAsync(IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> items)
		{
			var items2 = await this.GetItemsByLogScopeItemCategoriesAsync(items, null).ConfigureAwait(false);
			return items2;
		}

		/// <summary>
		/// A null source gives an empty collection from the resource manager without any query. The
		/// double cast through object is needed because the compiler cannot convert that collection
		/// straight to the generic TList, so a TList of another type fails at run time.
		/// </summary>
		public virtual async Task<TList> GetItemsByLogScopeItemCategoriesAsync(IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> items, C criteria)
		{
			if (items == null)
				return (TList)(object)this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();
			// The ids are taken from each category's LogScopeItemId. The projection is lazy, so
			// the source is enumerated by Any and again when the filter reads it.
			var logScopeItemIds = items.Select(x => x.LogScopeItemId);
			if (!logScopeItemIds.Any())
				return (TList)(object)this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();
			// Category ids are used to filter on LogScopeItemId, not on a category field.
			var items2 = await this.GetItemsByLogScopeItemCategoriesAsync(logScopeItemIds, criteria).ConfigureAwait(false);
			return items2;
		}

		public virtual async Task<TList> GetItemsByLogScopeItemCategoriesAsync(IEnumerable<long> logScopeItemIds)
		{
			var items = await this.GetItemsByLogScopeItemCategoriesAsync(logScopeItemIds, null).ConfigureAwait(false);
			return items;
		}

		/// <summary>
		/// There is no empty check here, so an empty id sequence still reaches GetItemsAsync.
		/// </summary>
		public virtual async Task<TList> GetItemsByLogScopeItemCategoriesAsync(IEnumerable<long> logScopeItemIds, C criteria)
		{
			if (criteria == null)
				criteria = global::Zendenia.Data.CriteriaManager.NewFetchListCriteria<global::Zendenia.LogManager.Data.Fields.LogScopeItemField, global::Zendenia.LogManager.Data.Relations.LogScopeItemRelation>();

			// The new Filter replaces any filter the caller's criteria held, while their other
			// settings are kept.
			criteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			// The whole id sequence is passed as one value to a single Equal filter item.
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemField.LogScopeItemId, Zendenia.Data.ComparisonOperator.Equal, logScopeItemIds);
			var items = await this.GetItemsAsync(criteria, false).ConfigureAwait(false);
			return items;
		}

		public virtual async Task<TList> GetItemsByLogScopesAsync(IEnumerable<Zendenia.LogManager.Data.ILogScope> items)
		{
			var items2 = await this.GetItemsByLogScopesAsync(items, null).ConfigureAwait(false);
			return items2;
		}

		public virtual async Task<TList> GetItemsByLogScopesAsync(IEnumerable<long> logScopeIds)
		{
			var items = await this.GetItemsByLogScopesAsync(logScopeIds, null).ConfigureAwait(false);
			return items;
		}

		/// <summary>
		/// Unlike the primary-key path, null or empty logScopeIds are not short-circuited and go on
		/// to the query.
		/// </summary>
		public virtual async Task<TList> GetItemsByLogScopesAsync(IEnumerable<long> logScopeIds, C criteria)
		{
			if (criteria == null)
				criteria = global::Zendenia.Data.CriteriaManager.NewFetchListCriteria<global::Zendenia.LogManager.Data.Fields.LogScopeItemField, global::Zendenia.LogManager.Data.Relations.LogScopeItemRelation>();

			criteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemField.LogScopeId, Zendenia.Data.ComparisonOperator.Equal, logScopeIds);
			var items = await this.GetItemsAsync(criteria, false).ConfigureAwait(false);
			return items;
		}

		public virtual async Task<TList> GetItemsByPrimaryKeysAsync(IEnumerable<long> keys)
		{
			var items = await this.GetItemsByPrimaryKeysAsync(keys, null).ConfigureAwait(false);
			return items;
		}

		public virtual async Task<TList> GetItemsByPrimaryKeysAsync(IEnumerable<long> keys, C criteria)
		{
			// Null or empty keys return an empty collection before criteria are created, so a
			// caller's criteria are left untouched in that case. Any enumerates the keys here, and
			// the filter enumerates them again later.
			if (keys == null || !keys.Any())
				return (TList)(object)this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();
			if (criteria == null)
				criteria = global::Zendenia.Data.CriteriaManager.NewFetchListCriteria<global::Zendenia.LogManager.Data.Fields.LogScopeItemField, global::Zendenia.LogManager.Data.Relations.LogScopeItemRelation>();

			criteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			// Primary keys and the category path both filter on LogScopeItemId, so they build the
			// same query for the same ids.
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemField.LogScopeItemId, Zendenia.Data.ComparisonOperator.Equal, keys);
			var items = await this.GetItemsAsync(criteria, false).ConfigureAwait(false);
			return items;
		}
	}
}
