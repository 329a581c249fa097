/*
 * Runs LogScopeItem fetch and create requests through a data-portal context pipeline and returns
 * the context's result. Each call builds a context named for the entity and the operation, then
 * raises the invoke event so handlers can act first. If no handler sets a result, the call goes to
 * the local or remote data portal's LogScopeItemManager. It then raises the complete event. Any
 * exception is stored on the context and raised as an exception event, and whatever ResultValue
 * then holds is returned.
 */
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemManager<TEntity, TList> : BusinessManagerBase
		where TEntity : ILogScopeItem
		where TList : IEnumerable<ILogScopeItem>
	{
		#region Methods

		/// <summary>
		/// Fetches the items that match the criteria.
		/// </summary>
		/// <returns>The fetched items.</returns>
		public async Task<TList> GetItemsAsync(FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria, bool runLocal)
		{
			// The null check runs before the context is created, so the event handlers never see a
			// null criteria.
			if (ReferenceEquals(criteria, null))
				throw new ArgumentNullException("criteria");

			// The context starts with default(TList) as its ResultValue. That default is what gets
			// returned if neither a handler nor the portal assigns a value.
			var context = Zendenia.Business.DataPortalManager.NewContext<TList, FetchListCriteria<LogScopeItemField, LogScopeItemRelation>>("LogScopeItem", "GetItems", null, criteria, default(TList));
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				// Awaiting here lets any work queued by the invoke handlers finish before Result
				// is checked.
				await context.DoTaskAsync().ConfigureAwait(false);

				// When a handler has already produced a result, Result is no longer None. The
				// portal call is then skipped and the handler's ResultValue is returned.
				if (context.Result == DataPortalResult.None)
				{
					// Passing runLocal as true forces the local portal. When it is false, the
					// configuration decides per context.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
					{
						// The explicit cast throws InvalidCastException if the portal returns
						// something other than a TList. That exception is caught below like any
						// other failure.
						context.ResultValue = (TList)await this.DataPortalManager.LocalDataPortal.LogScopeItemManager.GetItemsAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						context.ResultValue = (TList)await this.DataPortalManager.RemoteDataPortal.LogScopeItemManager.GetItemsAsync(criteria).ConfigureAwait(false);
					}
				}
				// Only GetItemsAsync has this hook. It runs after ResultValue is set, whether the
				// value came from a handler or from the portal.
				this.OnAfterGetItems(context);
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception e)
			{
				// This catch block does not rethrow. It records the exception on the context and
				// hands it to the exception event.
				context.Exception = e;
				DataPortalEventManager.DataPortalException(context);
			}

			// This await is reached after either the success path or the catch. It lets work
			// queued by the complete or exception handlers finish before ResultValue is read.
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		/// <summary>
		/// Creates a new item.
		/// </summary>
		/// <returns>The new item.</returns>
		public async Task<TEntity> NewItemAsync(CreateCriteria criteria)
		{
			// This overload passes runLocal as false, so the configuration chooses between the
			// local and remote portal.
			return await this.NewItemAsync(criteria, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Creates a new item.
		/// </summary>
		/// <returns>The new item.</returns>
		public async Task<TEntity> NewItemAsync(CreateCriteria criteria, bool runLocal)
		{
			if (ReferenceEquals(criteria, null))
				throw new ArgumentNullException("criteria");

			// Follows the same pipeline as GetItemsAsync under the operation name "NewItem", but
			// without an after hook.
			var context = Zendenia.Business.DataPortalManager.NewContext<TEntity, CreateCriteria>("LogScopeItem", "NewItem", null, criteria, default(TEntity));
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);

				if (context.Result == DataPortalResult.None)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
					{
						context.ResultValue = (TEntity)await this.DataPortalManager.LocalDataPortal.LogScopeItemManager.NewItemAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						context.ResultValue = (TEntity)await this.DataPortalManager.RemoteDataPortal.LogScopeItemManager.NewItemAsync(criteria).ConfigureAwait(false);
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception e)
			{
				context.Exception = e;
				DataPortalEventManager.DataPortalException(context);
			}

			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		/// <summary>
		/// Creates a new list of items.
		/// </summary>
		/// <returns>The new items.</returns>
		public async Task<TList> NewItemsAsync()
		{
			// Builds default create criteria, so callers with no criteria still pass the null
			// check.
			var criteria = CriteriaManager.NewCreateCriteria();
			return await this.NewItemsAsync(criteria, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Creates a new list of items.
		/// </summary>
		/// <returns>The new items.</returns>
		public async Task<TList> NewItemsAsync(CreateCriteria criteria)
		{
			return await this.NewItemsAsync(criteria, false).ConfigureAwait(false);
		}
		/// <summary>
		/// Creates a new list of items.
		/// </summary>
		/// <returns>The new items.</returns>
		public async Task<TList> NewItemsAsync(CreateCriteria criteria, bool runLocal)
		{
			if (ReferenceEquals(criteria, null))
				throw new ArgumentNullException("criteria");

			// Follows the same pipeline under the operation name "NewItems", again starting from
			// default(TList).
			var context = Zendenia.Business.DataPortalManager.NewContext<TList, CreateCriteria>("LogScopeItem", "NewItems", null, criteria, default(TList));
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);

				if (context.Result == DataPortalResult.None)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
					{
						context.ResultValue = (TList)await this.DataPortalManager.LocalDataPortal.LogScopeItemManager.NewItemsAsync(criteria).ConfigureAwait(false);
					}
					else
					{
						context.ResultValue = (TList)await this.DataPortalManager.RemoteDataPortal.LogScopeItemManager.NewItemsAsync(criteria).ConfigureAwait(false);
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception e)
			{
				context.Exception = e;
				DataPortalEventManager.DataPortalException(context);
			}

			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion

	}
}
