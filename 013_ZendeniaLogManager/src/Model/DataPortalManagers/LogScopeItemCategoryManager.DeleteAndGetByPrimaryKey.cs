/*
 * Adds deletion and primary-key lookup to the generic log scope item category manager. Every
 * delete overload funnels into one method that wraps the call in a data portal context: it raises
 * an invoke event, calls the local or remote portal if no handler produced a result, then raises a
 * completion event. Errors are reported through an exception event instead of being rethrown. The
 * key lookups build Category and LogScopeItemId filters and pass them to GetItemAsync or
 * GetItemsAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Keys;
using Zendenia.LogManager.Data.Relations;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemCategoryManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : ILogScopeItemCategory
		where TList : IEnumerable<ILogScopeItemCategory>
	{
		public async Task<int> DeleteAsync()
		{
			// Sends a fresh criteria with no filter set here, and runLocal false so configuration
			// picks the portal.
			var criteria = CriteriaManager.NewDeleteCriteria<LogScopeItemCategoryField>();
			int returnValue = await DeleteAsync(criteria, false).ConfigureAwait(false);
			return returnValue;
		}

		public async Task<int> DeleteAsync(DeleteCriteria<LogScopeItemCategoryField> criteria)
		{
			int returnValue = await DeleteAsync(criteria, false).ConfigureAwait(false);
			return returnValue;
		}

		public async Task<int> DeleteAsync(DeleteCriteria<LogScopeItemCategoryField> criteria, bool runLocal)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var context = Zendenia.Business.DataPortalManager.NewContext<int, DeleteCriteria<LogScopeItemCategoryField>>("LogScopeItemCategory", "Delete", null, criteria, 0);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				// None means no invoke handler supplied a result, so the portal performs the
				// delete; if a handler set Result, the portal call is skipped and the handler's
				// ResultValue is returned.
				if (context.Result == DataPortalResult.None)
				{
					// runLocal true forces the local portal; otherwise the configuration for this
					// context decides.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
						context.ResultValue = await this.DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.DeleteAsync(criteria).ConfigureAwait(false);
					else
						context.ResultValue = await this.DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.DeleteAsync(criteria).ConfigureAwait(false);
					context.Result = DataPortalResult.Ok;
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception exception)
			{
				// The exception is stored on the context and handed to the exception event, not
				// propagated, so the caller gets whatever ResultValue holds at that point.
				context.Exception = exception;
				DataPortalEventManager.DataPortalException(context);
			}
			// Runs on both paths, awaiting any tasks the completion or exception event queued
			// before the result is read.
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		public async Task<TEntity> GetItemByPrimaryKeyAsync(string category, long logScopeItemId)
		{
			TEntity returnValue = await this.GetItemByPrimaryKeyAsync(category, logScopeItemId, null).ConfigureAwait(false);
			return returnValue;
		}

		public async Task<TEntity> GetItemByPrimaryKeyAsync(string category, long logScopeItemId, FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			if (criteria == null)
				criteria = CriteriaManager.NewFetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>();
			// Any filter already on the supplied criteria is replaced, so only the two key fields
			// select the row; other criteria settings are kept.
			criteria.Filter = new Filter<LogScopeItemCategoryField>();
			criteria.Filter.AddFilterItem(LogScopeItemCategoryField.Category, ComparisonOperator.Equal, category);
			criteria.Filter.AddFilterItem(LogScopeItemCategoryField.LogScopeItemId, ComparisonOperator.Equal, logScopeItemId);
			TEntity returnValue = await this.GetItemAsync(criteria, false).ConfigureAwait(false);
			return returnValue;
		}

		public async Task<TList> GetItemsByPrimaryKeysAsync(IEnumerable<LogScopeItemCategoryKey> keys)
		{
			TList returnValue = await this.GetItemsByPrimaryKeysAsync(keys, null).ConfigureAwait(false);
			return returnValue;
		}

		public async Task<TList> GetItemsByPrimaryKeysAsync(IEnumerable<LogScopeItemCategoryKey> keys, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			// A null or empty key set returns a new empty collection without querying; the double
			// cast is needed because TList is a generic parameter.
			if (keys == null || !keys.Any())
				return (TList)(object)this.DataPortalManager.ResourceManager.CreateLogScopeItemCategoryCollection();
			if (criteria == null)
				criteria = CriteriaManager.NewFetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>();
			criteria.Filter = new Filter<LogScopeItemCategoryField>();
			// The top-level Or holds one And group per key: keys (A,1) and (B,2) give (Category=A
			// And LogScopeItemId=1) Or (Category=B And LogScopeItemId=2).
			criteria.Filter.LogicalOperator = LogicalOperator.Or;
			foreach (LogScopeItemCategoryKey key in keys)
			{
				Filter<LogScopeItemCategoryField> filterItem = criteria.Filter.AddChildFilter(LogicalOperator.And);
				filterItem.AddFilterItem(LogScopeItemCategoryField.Category, ComparisonOperator.Equal, key.Category);
				filterItem.AddFilterItem(LogScopeItemCategoryField.LogScopeItemId, ComparisonOperator.Equal, key.LogScopeItemId);
			}
			TList returnValue = await this.GetItemsAsync(criteria, false).ConfigureAwait(false);
			return returnValue;
		}

	}
}
