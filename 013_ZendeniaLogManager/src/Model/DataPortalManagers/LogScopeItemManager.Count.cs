/*
 * Count operations for log scope items. The short overloads build a FetchCountCriteria, optionally
 * filtered on LogScopeId, and all end in the overload that takes runLocal, passing false. That
 * overload raises data portal events around the fetch, lets an event handler supply the result,
 * and otherwise asks the local or the remote data portal. Exceptions are reported through the
 * event manager and never rethrown, so callers always get a number back.
 */
namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : Zendenia.LogManager.Data.ILogScopeItem
		where TList : System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>
	{
		/// <summary>
		/// For logScopeId 5 the filter is LogScopeId Equal 5. The count runs with runLocal false,
		/// so the configuration context picks local or remote.
		/// </summary>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(long logScopeId)
		{
			Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria;
			
			criteria = Zendenia.Data.CriteriaManager.NewFetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			criteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemField.LogScopeId, Zendenia.Data.ComparisonOperator.Equal, logScopeId);
			
			return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(System.Collections.Generic.IEnumerable<long> logScopeIds)
		{
			Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria;
			
			criteria = Zendenia.Data.CriteriaManager.NewFetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			criteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			// Passes the whole id collection with Equal, so matching items from any of the
			// scopes are counted together.
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemField.LogScopeId, Zendenia.Data.ComparisonOperator.Equal, logScopeIds);
			
			return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}
		public async System.Threading.Tasks.Task<long> GetItemCountAsync()
		{
			Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria;
			
			// With no filter items this counts every stored item.
			criteria = Zendenia.Data.CriteriaManager.NewFetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			
			return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Passes caller-built criteria through unchanged. A null value is rejected by the overload
		/// below.
		/// </summary>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria)
		{
			return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria, bool runLocal)
		{
			if (criteria == null) throw new System.ArgumentNullException(nameof(criteria));
			// The context starts with 0, so a skipped or failed count returns zero.
			var context = Zendenia.Business.DataPortalManager.NewContext<long, Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>>("LogScopeItem", "GetCount", null, criteria, 0L);
			
			try
			{
				// Handlers run before any fetch, and DoTaskAsync then awaits work they queued on
				// the context.
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				
				// Any result other than None means a handler already dealt with the request, and
				// the portal call is skipped.
				if (context.Result == Zendenia.Business.DataPortalResult.None)
				{
					// runLocal true forces the local portal. Otherwise the configuration context
					// decides for this context.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
					{
						context.ResultValue = await this.DataPortalManager.LocalDataPortal.LogScopeItemManager.GetItemCountAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						context.ResultValue = await this.DataPortalManager.RemoteDataPortal.LogScopeItemManager.GetItemCountAsync(criteria).ConfigureAwait(false);
					}
				}
				
				// Reached only when nothing above has thrown.
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (System.Exception ex)
			{
				// The exception is recorded and reported but not rethrown. A failure after
				// ResultValue was set still returns the fetched count; for example, if a
				// completion handler throws after the remote count returned 12, the method returns
				// 12.
				context.Exception = ex;
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalException(context);
			}

			// Runs on both the success and the failure path, so work queued by exception handlers
			// is awaited before the value is returned.
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}
	}
}
