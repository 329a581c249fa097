using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents a manager for LogScopeItemCategory business objects.
	/// </summary>
	public partial class LogScopeItemCategoryManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : Zendenia.LogManager.Data.ILogScopeItemCategory
		where TList : IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>
	{
		/// <summary>
		/// Initializes a new instance of the manager.
		/// </summary>
		/// <param name="dataPortalManager">The data portal manager used to load and save business objects.</param>
		public LogScopeItemCategoryManager(IDataPortalManager dataPortalManager)
		{
			DataPortalManager = dataPortalManager;
		}

		/// <summary>
		/// Gets or sets the data portal manager used to load and save business objects.
		/// </summary>
		/// <returns>The data portal manager.</returns>
		private IDataPortalManager DataPortalManager { get; set; }

		/// <summary>
		/// Loads the LogScopeItems property of all logScopeItemCategories.
		/// </summary>
		/// <param name="items">The collection of business objects to load.</param>
		/// <param name="refresh">Specify true to discard all changes and reload the objects from the database. Otherwise false.</param>
		/// <param name="raisePropertyChanged">Specify true to raise the PropertyChanged event while loading. Otherwise false.</param>
		/// <param name="criteria">Filter, sorting, paging and other criteria.</param>
		/// <returns>An awaitable instance of <see cref="Task" />.</returns>
		public async Task LoadLogScopeItemsAsync(IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> items, bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<LogManager.Data.Fields.LogScopeItemField, LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			// A null result means items was null or the relation has no case in
			// GetItemsWithUnloadedRelation; either way nothing is loaded. An empty input yields an
			// empty sequence, so the fetch below still runs.
			var itemsToLoad = GetItemsWithUnloadedRelation(items, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation.LogScopeItem, refresh, criteria);
			if (itemsToLoad == null) return;

			// Lazy query over itemsToLoad: it is enumerated inside FetchItemsAsync and itemsToLoad
			// is enumerated again by the loop below, so items must not change in between.
			// Duplicate ids are passed through as they are.
			var logScopeItemIds = itemsToLoad.Where(o => o.LogScopeItemId != null).Select(o => o.LogScopeItemId.Value);
			var subManager = new LogScopeItemManager<Zendenia.LogManager.Data.LogScopeItem, ICollection<Zendenia.LogManager.Data.LogScopeItem>>(DataPortalManager);
			// A single batched fetch keyed on LogScopeItemId replaces one fetch per category. No
			// relations of the scope entries are requested, so only their own fields come back.
			var items2 = await subManager.FetchItemsAsync(logScopeItemIds, LogManager.Data.Fields.LogScopeItemField.LogScopeItemId, refresh, new LogManager.Data.Relations.LogScopeItemRelation[] { }, criteria).ConfigureAwait(false);

			foreach (var item in itemsToLoad)
			{
				// Categories without a scope entry id get an explicit null, which clears any stale
				// reference when refresh is true.
				if (item.LogScopeItemId == null)
				{
					item.LogScopeItem = null;
				}
				else
				{
					// When no fetched entry matches, FirstOrDefault assigns null rather than
					// throwing. Duplicates in items2 resolve to the first match. Each lookup scans
					// items2, so the cost is categories times fetched entries, for example 100 by
					// 100 gives up to 10,000 comparisons.
					var item2 = items2.FirstOrDefault(o => o.LogScopeItemId == item.LogScopeItemId.Value);
					item.LogScopeItem = item2;
				}
			}
		}

		/// <summary>
		/// Saves the provided instance.
		/// </summary>
		/// <param name="item">The instance to save.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the updated item.</returns>
		public async Task<TEntity> SaveItemAsync(TEntity item)
		{
			// Overloads without a mode default to Upsert, with null settings and runLocal false.
			var result = await SaveItemAsync(item, Zendenia.Data.SaveMode.Upsert, null, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Saves the provided instance.
		/// </summary>
		/// <param name="item">The instance to save.</param>
		/// <param name="mode">Save mode such as Insert, Update or Upsert.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the updated item.</returns>
		public async Task<TEntity> SaveItemAsync(TEntity item, Zendenia.Data.SaveMode mode)
		{
			var result = await SaveItemAsync(item, mode, null, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Saves the provided instance.
		/// </summary>
		/// <param name="item">The instance to save.</param>
		/// <param name="settings">Settings that control how the instance is saved.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the updated item.</returns>
		public async Task<TEntity> SaveItemAsync(TEntity item, Zendenia.Data.SaveSettings settings)
		{
			var result = await SaveItemAsync(item, Zendenia.Data.SaveMode.Upsert, settings, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Saves the provided instance.
		/// </summary>
		/// <param name="item">The instance to save.</param>
		/// <param name="settings">Settings that control how the instance is saved.</param>
		/// <param name="runLocal">Specify true to invoke the business object's DataStoreController property when saving to the database instead of the IDataPortalManager.DataStoreController property. Otherwise false.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the updated item.</returns>
		public async Task<TEntity> SaveItemAsync(TEntity item, Zendenia.Data.SaveSettings settings, bool runLocal)
		{
			// This overload has no mode parameter, so runLocal callers always upsert.
			var mode = Zendenia.Data.SaveMode.Upsert;
			var result = await SaveItemAsync(item, mode, settings, runLocal).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Saves all the provided instances.
		/// </summary>
		/// <param name="items">The collection of instances to save.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the updated collection of items.</returns>
		public async Task<TList> SaveItemsAsync(TList items)
		{
			// The list overloads mirror the single item defaults: Upsert, null settings, runLocal
			// false.
			var result = await SaveItemsAsync(items, Zendenia.Data.SaveMode.Upsert, null, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Saves all the provided instances.
		/// </summary>
		/// <param name="items">The collection of instances to save.</param>
		/// <param name="mode">Save mode such as Insert, Update or Upsert.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the updated collection of items.</returns>
		public async Task<TList> SaveItemsAsync(TList items, Zendenia.Data.SaveMode mode)
		{
			var result = await SaveItemsAsync(items, mode, null, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Saves all the provided instances.
		/// </summary>
		/// <param name="items">The collection of instances to save.</param>
		/// <param name="settings">Settings that control how the instance is saved.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the updated collection of items.</returns>
		public async Task<TList> SaveItemsAsync(TList items, Zendenia.Data.SaveSettings settings)
		{
			var mode = Zendenia.Data.SaveMode.Upsert;
			var result = await SaveItemsAsync(items, mode, settings, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Saves all the provided instances.
		/// </summary>
		/// <param name="items">The collection of instances to save.</param>
		/// <param name="settings">Settings that control how the instance is saved.</param>
		/// <param name="runLocal">Specify true to invoke the business object's DataStoreController property when saving to the database instead of the IDataPortalManager.DataStoreController property. Otherwise false.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the updated collection of items.</returns>
		public async Task<TList> SaveItemsAsync(TList items, Zendenia.Data.SaveSettings settings, bool runLocal)
		{
			// Insert or Update is not reachable together with runLocal through these list
			// overloads; only the four-argument overload takes both.
			var mode = Zendenia.Data.SaveMode.Upsert;
			var result = await SaveItemsAsync(items, mode, settings, runLocal).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Invokes a business object or a data store operation.
		/// </summary>
		/// <param name="commandId">The identifier of the operation to execute.</param>
		/// <param name="parameters">The parameters to pass to the operation.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the criteria object.</returns>
		public async Task<Zendenia.Data.CommandCriteria> ExecuteAsync(string commandId, Zendenia.Data.ParameterCollection parameters)
		{
			var criteria = new Zendenia.Data.CommandCriteria(commandId, parameters);
			// The wrapped criteria object is what the returned task yields, so callers read
			// results from it.
			var result = await ExecuteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Invokes a business object or a data store operation.
		/// </summary>
		/// <param name="criteria">The criteria to pass to the operation.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the criteria object.</returns>
		public async Task<Zendenia.Data.CommandCriteria> ExecuteAsync(Zendenia.Data.CommandCriteria criteria)
		{
			var result = await ExecuteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Invokes a business object or a data store operation.
		/// </summary>
		/// <param name="criteria">The criteria to pass to the operation.</param>
		/// <param name="runLocal">Specify true to invoke the business object's DataStoreController property when saving to the database instead of the IDataPortalManager.DataStoreController property. Otherwise false.</param>
		/// <returns>An awaitable instance of <see cref="Task" />, whose Result the criteria object.</returns>
		public async Task<Zendenia.Data.CommandCriteria> ExecuteAsync(Zendenia.Data.CommandCriteria criteria, bool runLocal)
		{
			// Every command id falls through to the default branch. A command id that needs
			// special handling goes in a case above default. criteria must not be null, because
			// CommandId is read before anything else.
			switch (criteria.CommandId)
			{
				default:
					// The trailing null and false arguments are passed unchanged to the
					// four-argument ExecuteAsync.
					var result = await ExecuteAsync(criteria, runLocal, null, false).ConfigureAwait(false);
					return result;
			}
		}

		/// <summary>
		/// Gets a collection of business objects whose relation has not been loaded.
		/// </summary>
		/// <param name="items">The collection of business objects.</param>
		/// <param name="relation">The relation to check.</param>
		/// <param name="refresh">Specify true to discard all changes and reload the objects from the database. Otherwise false.</param>
		/// <param name="criteria">Filter, sorting, paging and other criteria.</param>
		/// <returns>An <see cref="IEnumerable" /> value.</returns>
		internal static IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> GetItemsWithUnloadedRelation(IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> items, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation relation, bool refresh, Zendenia.Data.ICriteria criteria)
		{
			// Returns null instead of an empty sequence, and callers treat null as nothing to
			// load.
			if (items == null) return null;
			switch (relation)
			{
				case Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation.LogScopeItem:
					// Deferred query: it is evaluated only when enumerated, and each enumeration
					// reads LogScopeItem again. With refresh true every item is returned, loaded
					// or not.
					return from o in items
						   where refresh || o.LogScopeItem == null
						   select o;
			}

			// Reached for any relation without a case, so relations added later load nothing until
			// a case is added.
			return null;
		}

		private async Task<int> DeleteCategoryByLogScopeItemAsync(string category, long logScopeItemId)
		{
			// Both filters are added to one collection, and the combination decides whether a row
			// must match both category and scope entry id or either one.
			var criteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.FilterItems = new Zendenia.Data.FilterItemCollection<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.FilterItems.AddFilter(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.Category, Zendenia.Data.ComparisonOperator.Equals, category);
			criteria.FilterItems.AddFilter(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.ComparisonOperator.Equals, logScopeItemId);

			var result = await DeleteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Delegates with null criteria, so a fresh delete criteria is built.
		/// </summary>
		private async Task<int> DeleteItemByLogScopeItemAsync(long logScopeItemId)
		{
			var result = await DeleteItemsByLogScopeItemAsync(logScopeItemId, null).ConfigureAwait(false);
			return result;
		}

		private async Task<int> DeleteItemsByLogScopeItemAsync(long logScopeItemId, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			// A caller-supplied criteria object is changed in place: its FilterItems is replaced,
			// so any filters it already held are discarded and only the scope entry id filter
			// remains.
			if (criteria == null) criteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.FilterItems = new Zendenia.Data.FilterItemCollection<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.FilterItems.AddFilter(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.ComparisonOperator.Equals, logScopeItemId);

			var result = await DeleteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		private async Task<int> DeleteItemsByLogScopeItemAsync(IEnumerable<long> logScopeItemIds)
		{
			var result = await DeleteItemsByLogScopeItemAsync(logScopeItemIds, null).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Same replacement of FilterItems as the single-id overload. Here the whole id sequence is
		/// passed as one Equals filter value. The returned int is whatever DeleteAsync reports.
		/// </summary>
		private async Task<int> DeleteItemsByLogScopeItemAsync(IEnumerable<long> logScopeItemIds, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			if (criteria == null) criteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.FilterItems = new Zendenia.Data.FilterItemCollection<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.FilterItems.AddFilter(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.ComparisonOperator.Equals, logScopeItemIds);

			var result = await DeleteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

	}
}
