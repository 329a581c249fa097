using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents the LogScope manager.
	/// </summary>
	/// <typeparam name="TEntity">The type of entity objects.</typeparam>
	/// <typeparam name="TList">The type of entity collection objects.</typeparam>
	public partial class LogScopeManager<TEntity, TList> : BusinessManagerBase
		where TEntity : ILogScope
		where TList : IEnumerable<ILogScope>
	{
		#region Public

		/// <summary>
		/// Gets an instance of the entity object for the specified primary key.
		/// </summary>
		/// <param name="logScopeId">The value of the LogScopeId primary key.</param>
		/// <returns>An object containing the requested entity object.</returns>
		public virtual async Task<TEntity> GetItemByPrimaryKeyAsync(long logScopeId)
		{
			return await GetItemByPrimaryKeyAsync(logScopeId, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets an instance of the entity object for the specified primary key.
		/// </summary>
		/// <param name="logScopeId">The value of the LogScopeId primary key.</param>
		/// <param name="criteria">The criteria to use when fetching the item.</param>
		/// <returns>An object containing the requested entity object.</returns>
		public virtual async Task<TEntity> GetItemByPrimaryKeyAsync(long logScopeId, FetchCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			// Without criteria a new default fetch criteria is created, so the caller's null is
			// never dereferenced.
			if (criteria == null)
				criteria = CriteriaManager.NewFetchCriteria<LogScopeField, LogScopeRelation>();
			// Any filter items already on a caller-supplied criteria object are replaced, not
			// merged, so only the key filter applies; the caller's object is changed in place.
			criteria.Filter = new Filter<LogScopeField>();
			criteria.Filter.AddFilterItem(LogScopeField.LogScopeId, ComparisonOperator.Equal, logScopeId);
			// The second argument is always false in these fetches.
			return await GetItemAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a collection of entity objects for the specified keys.
		/// </summary>
		/// <param name="keys">The keys to use when fetching the collection.</param>
		/// <returns>An object containing the requested entity collection.</returns>
		public virtual async Task<TList> GetItemsByPrimaryKeysAsync(IEnumerable<long> keys)
		{
			return await GetItemsByPrimaryKeysAsync(keys, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a collection of entity objects for the specified keys.
		/// </summary>
		/// <param name="keys">The keys to use when fetching the collection.</param>
		/// <param name="criteria">The criteria to use when fetching the collection.</param>
		/// <returns>An object containing the requested entity collection.</returns>
		public virtual async Task<TList> GetItemsByPrimaryKeysAsync(IEnumerable<long> keys, FetchListCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			// Null or empty keys return a new empty collection without building criteria or
			// calling the data layer.
			if (keys == null || !keys.Any())
			{
				return (TList)DataPortalManager.ResourceManager.CreateLogScopeCollection();
			}
			if (criteria == null)
				criteria = CriteriaManager.NewFetchListCriteria<LogScopeField, LogScopeRelation>();
			criteria.Filter = new Filter<LogScopeField>();
			// The whole key sequence is passed as the filter value with Equal, so one filter
			// matches every listed id rather than a single value.
			criteria.Filter.AddFilterItem(LogScopeField.LogScopeId, ComparisonOperator.Equal, keys);
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a collection of object reference that has the specified relation to the entity collection object.
		/// </summary>
		/// <param name="logScopeIds">The keys to use when fetching the collection.</param>
		/// <returns>An object containing the requested collection of object reference values.</returns>
		public virtual async Task<TList> GetItemsByLogScopeItemsAsync(IEnumerable<long> logScopeIds)
		{
			return await GetItemsByLogScopeItemsAsync(logScopeIds, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a collection of object reference that has the specified relation to the entity collection object.
		/// </summary>
		/// <param name="logScopeIds">The keys to use when fetching the collection.</param>
		/// <param name="criteria">The criteria to use when fetching the collection.</param>
		/// <returns>An object containing the requested collection of object reference values.</returns>
		public virtual async Task<TList> GetItemsByLogScopeItemsAsync(IEnumerable<long> logScopeIds, FetchListCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			// Unlike the overloads that take keys or items, this one has no guard for null or
			// empty ids, so such input is passed on to the filter and the fetch as it is.
			if (criteria == null)
				criteria = CriteriaManager.NewFetchListCriteria<LogScopeField, LogScopeRelation>();
			// As with the single-item fetch, this discards any filter items already set on the
			// supplied criteria.
			criteria.Filter = new Filter<LogScopeField>();
			criteria.Filter.AddFilterItem(LogScopeField.LogScopeId, ComparisonOperator.Equal, logScopeIds);
			return await GetItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a collection of object reference that has the specified relation to the entity collection object.
		/// </summary>
		/// <param name="items">The entities used to filter by.</param>
		/// <returns>An object containing the requested collection of object reference values.</returns>
		public virtual async Task<TList> GetItemsByLogScopeItemsAsync(IEnumerable<ILogScopeItem> items)
		{
			return await GetItemsByLogScopeItemsAsync(items, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a collection of object reference that has the specified relation to the entity collection object.
		/// </summary>
		/// <param name="items">The entities used to filter by.</param>
		/// <param name="criteria">The criteria to use when fetching the collection.</param>
		/// <returns>An object containing the requested collection of object reference values.</returns>
		public virtual async Task<TList> GetItemsByLogScopeItemsAsync(IEnumerable<ILogScopeItem> items, FetchListCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			// Null items yield an empty collection rather than an exception; an empty sequence is
			// handled the same way just below.
			if (items == null)
			{
				return (TList)DataPortalManager.ResourceManager.CreateLogScopeCollection();
			}
			// Duplicate ids from several items are passed through unchanged; the projection is
			// lazy and reads LogScopeId only when enumerated.
			var logScopeIds = items.Select(x => x.LogScopeId);
			// Any() runs the Select once here, and the same lazy sequence is enumerated again when
			// the filter is built or run, so items must be safe to enumerate more than once.
			if (!logScopeIds.Any())
			{
				return (TList)DataPortalManager.ResourceManager.CreateLogScopeCollection();
			}
			// Goes through the id-based overload, so the same filter replacement applies to the
			// supplied criteria.
			return await GetItemsByLogScopeItemsAsync(logScopeIds, criteria).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets an instance of the entity object that matches the criteria.
		/// </summary>
		/// <param name="criteria">The criteria to use when fetching the item.</param>
		/// <returns>An object containing the requested entity object.</returns>
		public virtual async Task<TEntity> GetItemAsync(FetchCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			return await GetItemAsync(criteria, false).ConfigureAwait(false);
		}

		#endregion
	}
}
