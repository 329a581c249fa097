/*
 * Fetches log scope items through a data portal pipeline, either one item by fetch criteria or
 * lists filtered by one log scope id or a set of scopes. The single-item path builds a context,
 * raises the invoke event, and lets the local or remote portal fetch only when no handler has set
 * a result. It then runs the after-fetch hook and the completion event. Convenience overloads fill
 * in default criteria and a false runLocal flag before delegating.
 */
using System.Linq;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : Zendenia.LogManager.Data.ILogScopeItem
		where TList : System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>
	{
		/// <summary>
		/// Passes runLocal as false, so the configuration decides between the local and remote
		/// portal.
		/// </summary>
		public async System.Threading.Tasks.Task<TEntity> GetItemAsync(Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			TEntity result;

			result = await this.GetItemAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		public async System.Threading.Tasks.Task<TEntity> GetItemAsync(Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria, bool runLocal)
		{
			if (criteria == null)
				throw new System.ArgumentNullException("criteria");
			// The context carries the entity name, the operation name and the criteria, and every
			// later step reads and writes the result through it.
			var context = Zendenia.Business.DataPortalManager.NewContext<TEntity, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>>("LogScopeItem", "GetItem", null, criteria, default(TEntity));

			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				// Awaiting after each event lets tasks queued by handlers finish before the next
				// step reads the context's Result.
				await context.DoTaskAsync().ConfigureAwait(false);

				if (context.Result == Zendenia.Business.DataPortalResult.None)
				{
					// The explicit flag forces the local portal; otherwise the configuration
					// decides per context. Both branches fetch only when the invoke step left
					// Result at None.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
						context.ResultValue = (TEntity)await this.DataPortalManager.LocalDataPortal.LogScopeItemManager.GetItemAsync(criteria).ConfigureAwait(false);
					else
						context.ResultValue = (TEntity)await this.DataPortalManager.RemoteDataPortal.LogScopeItemManager.GetItemAsync(criteria).ConfigureAwait(false);
				}
				// Runs whether the portal fetched the item or an invoke handler supplied it.
				this.OnAfterGetItem(context);

				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (System.Exception ex)
			{
				// The exception is not rethrown; the caller gets whatever ResultValue holds, so
				// the exception event handlers decide what the caller sees.
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}

			// Also drains tasks queued by the exception handlers, so it runs on both the success
			// and the failure path.
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		public async System.Threading.Tasks.Task<TList> GetItemsAsync()
		{
			TList result;
			// No filter is set here before the criteria is passed on.
			var criteria = Zendenia.Data.CriteriaManager.NewFetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>();

			result = (TList)await this.GetItemsAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		public async System.Threading.Tasks.Task<TList> GetItemsAsync(Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			TList result;

			result = await this.GetItemsAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeAsync(long logScopeId)
		{
			TList result;

			result = await this.GetItemsByLogScopeAsync(logScopeId, null).ConfigureAwait(false);
			return result;
		}

		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeAsync(long logScopeId, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			if (criteria == null)
				criteria = Zendenia.Data.CriteriaManager.NewFetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>();
			// Any filter already on the passed criteria is replaced, and the caller's criteria
			// object is changed in place; with logScopeId 42 the only filter becomes LogScopeId
			// equal to 42.
			criteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeItemField>();
			criteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeItemField.LogScopeId, Zendenia.Data.ComparisonOperator.Equal, logScopeId);

			TList result;
			result = await this.GetItemsAsync(criteria, false).ConfigureAwait(false);
			return result;
		}

		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopesAsync(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope> items, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			TList result;
			if (items == null)
				return (TList)this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();
			// Scopes without a LogScopeId are skipped, and the lazy query is evaluated once by Any
			// and again by the overload that takes the ids.
			var logScopeIds = items.Where(x => x.LogScopeId.HasValue).Select(x => x.LogScopeId.Value);

			// With no usable ids, the code returns an empty collection without any portal call,
			// the same as for null items.
			if (logScopeIds.Any())
				result = await this.GetItemsByLogScopesAsync(logScopeIds, criteria).ConfigureAwait(false);
			else
				result = (TList)this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();
			return result;
		}
	}
}
