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

		public async Task<int> DeleteItemByPrimaryKeyAsync(string category, long logScopeItemId)
		{
			// Both filters are added to one collection, and the combination decides whether a row
			// must match both category and scope entry id or either one.
			var criteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.Category, Zendenia.Data.ComparisonOperator.Equal, category);
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.ComparisonOperator.Equal, logScopeItemId);

			var result = await DeleteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Delegates with null criteria, so a fresh delete criteria is built.
		/// </summary>
		public async Task<int> DeleteItemsByLogScopeItemAsync(long logScopeItemId)
		{
			var result = await DeleteItemsByLogScopeItemAsync(logScopeItemId, null).ConfigureAwait(false);
			return result;
		}

		public async Task<int> DeleteItemsByLogScopeItemAsync(long logScopeItemId, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			// A caller-supplied criteria object is changed in place: its Filter is replaced,
			// so any filters it already held are discarded and only the scope entry id filter
			// remains.
			if (criteria == null) criteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.ComparisonOperator.Equal, logScopeItemId);

			var result = await DeleteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		public async Task<int> DeleteItemsByLogScopeItemAsync(IEnumerable<long> logScopeItemIds)
		{
			var result = await DeleteItemsByLogScopeItemAsync(logScopeItemIds, null).ConfigureAwait(false);
			return result;
		}

		/// <summary>
		/// Same replacement of Filter as the single-id overload. Here the whole id sequence is
		/// passed as one Equal filter value. The returned int is whatever DeleteAsync reports.
		/// </summary>
		public async Task<int> DeleteItemsByLogScopeItemAsync(IEnumerable<long> logScopeItemIds, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			if (criteria == null) criteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>();
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField.LogScopeItemId, Zendenia.Data.ComparisonOperator.Equal, logScopeItemIds);

			var result = await DeleteAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

	}
}
