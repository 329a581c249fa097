/*
 * Fetches a log scope item by its key and deletes log scope items by caller criteria or by log
 * scope id, with every delete going through DeleteAsync. The convenience overloads create criteria
 * when none is given, replace its filter with one equality condition, and call GetItemAsync or
 * DeleteAsync with runLocal false. DeleteAsync raises data portal events around the work and only
 * calls a portal if no handler has already set a result. It then chooses the local or remote
 * portal. Exceptions are caught, stored on the context and handed to DataPortalException, and the
 * returned count is read from the context's ResultValue.
 */
using System;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemManager<TEntity, TList> : Business.BusinessManagerBase
		where TEntity : Data.ILogScopeItem
		where TList : System.Collections.Generic.IEnumerable<Data.ILogScopeItem>
	{
		#region Methods

		#region Item

		public async System.Threading.Tasks.Task<TEntity> GetItemByPrimaryKeyAsync(long logScopeItemId)
		{
			return await this.GetItemByPrimaryKeyAsync(logScopeItemId, null).ConfigureAwait(false);
		}
		public async System.Threading.Tasks.Task<TEntity> GetItemByPrimaryKeyAsync(long logScopeItemId, Zendenia.Data.FetchCriteria<Data.Fields.LogScopeItemField, Data.Relations.LogScopeItemRelation> criteria)
		{
			// Caller criteria are reused, but the next line discards any filter they already had.
			if (criteria == null) criteria = Zendenia.Data.CriteriaManager.NewFetchCriteria<Data.Fields.LogScopeItemField, Data.Relations.LogScopeItemRelation>();
			criteria.Filter = new Zendenia.Data.Filter<Data.Fields.LogScopeItemField>();
			criteria.Filter.AddFilterItem(Data.Fields.LogScopeItemField.LogScopeItemId, Zendenia.Data.ComparisonOperator.Equal, logScopeItemId);
			var businessObject = await this.GetItemAsync(criteria, false).ConfigureAwait(false);

			return businessObject;
		}

		#endregion

		#region Delete

		public async System.Threading.Tasks.Task<int> DeleteItemsAsync()
		{
			// No filter is added to these criteria here, so what gets deleted depends on how
			// DeleteAsync and the portal treat unfiltered criteria.
			var criteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Data.Fields.LogScopeItemField>();
			var businessObject = await this.DeleteAsync(criteria, false).ConfigureAwait(false);

			return businessObject;
		}
		public async System.Threading.Tasks.Task<int> DeleteItemsAsync(Zendenia.Data.DeleteCriteria<Data.Fields.LogScopeItemField> criteria)
		{
			// A null criteria reaches DeleteAsync, which throws ArgumentNullException.
			var businessObject = await this.DeleteAsync(criteria, false).ConfigureAwait(false);

			return businessObject;
		}
		public async System.Threading.Tasks.Task<int> DeleteItemsByLogScopeAsync(long logScopeId, Zendenia.Data.DeleteCriteria<Data.Fields.LogScopeItemField> criteria)
		{
			// As with the fetch, a supplied filter is replaced, so only the log scope id condition
			// remains.
			if (criteria == null) criteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Data.Fields.LogScopeItemField>();
			criteria.Filter = new Zendenia.Data.Filter<Data.Fields.LogScopeItemField>();
			criteria.Filter.AddFilterItem(Data.Fields.LogScopeItemField.LogScopeId, Zendenia.Data.ComparisonOperator.Equal, logScopeId);
			var businessObject = await this.DeleteAsync(criteria, false).ConfigureAwait(false);

			return businessObject;
		}
		public async System.Threading.Tasks.Task<int> DeleteItemsByLogScopeAsync(System.Collections.Generic.IEnumerable<long> logScopeIds)
		{
			return await this.DeleteItemsByLogScopeAsync(logScopeIds, null).ConfigureAwait(false);
		}
		public async System.Threading.Tasks.Task<int> DeleteItemsByLogScopeAsync(System.Collections.Generic.IEnumerable<long> logScopeIds, Zendenia.Data.DeleteCriteria<Data.Fields.LogScopeItemField> criteria)
		{
			if (criteria == null) criteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Data.Fields.LogScopeItemField>();
			criteria.Filter = new Zendenia.Data.Filter<Data.Fields.LogScopeItemField>();
			// The whole id collection is passed as the value of one Equal condition. How it is
			// matched is left to the filter and the portal.
			criteria.Filter.AddFilterItem(Data.Fields.LogScopeItemField.LogScopeId, Zendenia.Data.ComparisonOperator.Equal, logScopeIds);
			var businessObject = await this.DeleteAsync(criteria, false).ConfigureAwait(false);

			return businessObject;
		}

		#endregion

		#region DataPortal

		public async new System.Threading.Tasks.Task<int> DeleteAsync(Zendenia.Data.DeleteCriteria<Data.Fields.LogScopeItemField> criteria = null, bool runLocal = false)
		{
			int result;

			// The parameter defaults to null only so it can be omitted in calls, yet omitting it
			// always throws here.
			if (criteria == null)
				throw new ArgumentNullException("criteria");
			var context = Business.DataPortalManager.NewContext<int, Zendenia.Data.DeleteCriteria<Data.Fields.LogScopeItemField>>("LogScopeItem", "Delete", null, criteria, default(int));
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);

				// A handler of the invoke event may already have completed the call. In that case
				// neither portal is used.
				if (context.Result == Business.DataPortalResult.None)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
					{
						context.ResultValue = await this.DataPortalManager.LocalDataPortal.LogScopeItemManager.DeleteAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						context.ResultValue = await this.DataPortalManager.RemoteDataPortal.LogScopeItemManager.DeleteAsync(criteria).ConfigureAwait(false);
					}
					// Ok is set only on this path. A result set by a handler is left unchanged.
					context.Result = Business.DataPortalResult.Ok;
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// The exception is not rethrown here, so callers see a returned count rather than
				// an exception from this method.
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}

			// Runs after both the success path and the exception path, so pending context tasks
			// are awaited before the result is read.
			await context.DoTaskAsync().ConfigureAwait(false);
			// After a failure this may still be the value the context was created with.
			result = context.ResultValue;

			return result;
		}

		#endregion

		#endregion
	}
}
