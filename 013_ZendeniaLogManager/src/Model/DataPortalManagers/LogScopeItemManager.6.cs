namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : Zendenia.LogManager.Data.ILogScopeItem
		where TList : System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>
	{
		/// <summary>
		/// Creates new items through the local or remote portal and raises the invoke, complete or
		/// exception events around the call.
		/// </summary>
		public async System.Threading.Tasks.Task<TList> NewItemsAsync(Zendenia.Data.CreateCriteria criteria, bool runLocal = false)
		{
			if (criteria == null) throw new System.ArgumentNullException(nameof(criteria));
			// The context starts with default(TList), which is null for reference types, and that
			// is what callers get if the call is skipped or fails.
			var context = Zendenia.Business.DataPortalContextManager.NewContext<TList, Zendenia.Data.CreateCriteria>("LogScopeItem", "NewItems", criteria, default(TList));
			
			try
			{
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				
				// Only a Success result after the invoke event lets the call reach a data portal;
				// anything else skips the fetch and keeps the default result value.
				if (context.Result == Zendenia.Business.DataPortalResult.Success)
				{
					// Passing true for runLocal forces the local portal whatever the configuration
					// says; false leaves the choice to the configuration.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
					{
						// The portal's result is cast to TList, so an incompatible list type fails
						// here and ends up in the exception handler.
						context.ResultValue = (TList)await this.DataPortalManager.LocalDataPortal.LogScopeItemManager.NewItemsAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						context.ResultValue = (TList)await this.DataPortalManager.RemoteDataPortal.LogScopeItemManager.NewItemsAsync(criteria).ConfigureAwait(false);
					}
				}
				
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (System.Exception ex)
			{
				// Exceptions are recorded on the context and passed to the exception event rather
				// than rethrown, so callers see a normal return.
				context.Exception = ex;
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalException(context);
			}

			// Runs after both success and failure, so the caller gets whatever the exception
			// handler left in the context's result value instead of a thrown exception.
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(long logScopeId)
		{
			Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria;
			
			criteria = Zendenia.Data.CriteriaManager.NewFetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			criteria.FilterItems = new Zendenia.Data.FilterItemCollection<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			criteria.FilterItems.AddFilter(Zendenia.LogManager.Data.Fields.LogScopeItemField.LogScopeId, Zendenia.Data.ComparisonOperator.EqualTo, logScopeId);
			
			return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(System.Collections.Generic.IEnumerable<long> logScopeIds)
		{
			Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria;
			
			criteria = Zendenia.Data.CriteriaManager.NewFetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			criteria.FilterItems = new Zendenia.Data.FilterItemCollection<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			// Passes the whole id collection with EqualTo, so matching items from any of the
			// scopes are counted together.
			criteria.FilterItems.AddFilter(Zendenia.LogManager.Data.Fields.LogScopeItemField.LogScopeId, Zendenia.Data.ComparisonOperator.EqualTo, logScopeIds);
			
			return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}
		public async System.Threading.Tasks.Task<long> GetItemCountAsync()
		{
			Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria;
			
			// With no filter items this counts every stored item.
			criteria = Zendenia.Data.CriteriaManager.NewFetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			
			return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria)
		{
			return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField> criteria, bool runLocal)
		{
			if (criteria == null) throw new System.ArgumentNullException(nameof(criteria));
			// The context starts with 0, so a skipped or failed count returns zero.
			var context = Zendenia.Business.DataPortalContextManager.NewContext<long, Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>>("LogScopeItem", "GetCount", criteria, 0L);
			
			try
			{
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				
				if (context.Result == Zendenia.Business.DataPortalResult.Success)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
					{
						context.ResultValue = await this.DataPortalManager.LocalDataPortal.LogScopeItemManager.GetItemCountAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						context.ResultValue = await this.DataPortalManager.RemoteDataPortal.LogScopeItemManager.GetItemCountAsync(criteria).ConfigureAwait(false);
					}
				}
				
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (System.Exception ex)
			{
				context.Exception = ex;
				Zendenia.LogManager.Model.DataPortalEventManager.DataPortalException(context);
			}

			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}
	}
}
