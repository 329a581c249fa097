/*
 * Creates new LogScopeItemCategory entities or lists of them, and counts them by LogScopeItemId,
 * through a data portal pipeline. Each create method builds a DataPortalContext and raises the
 * invoke event. Only if the context's Result is still None afterwards does it call the local or
 * remote portal, chosen by the runLocal flag or the configuration. It then raises the completion
 * event and returns the context's ResultValue. An exception is stored on the context and raised as
 * the exception event instead of propagating. Shorter overloads pass runLocal as false, and the
 * count overloads build a LogScopeItemId filter before delegating.
 */
using System;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>
	/// Provides methods for managing <see cref="LogScopeItemCategory">LogScopeItemCategories</see>.
	/// </summary>
	public partial class LogScopeItemCategoryManager<TEntity, TList> : BusinessManagerBase
		where TEntity : ILogScopeItemCategory
		where TList : System.Collections.Generic.IEnumerable<ILogScopeItemCategory>
	{
		#region Methods

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public async Task<TEntity> NewItemAsync(CreateCriteria criteria, bool runLocal)
		{
			var context = default(DataPortalContext<TEntity, CreateCriteria>);

			// The check runs before the try block, so a null criteria throws to the caller instead
			// of going to the exception event.
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			// The context starts with a default entity as its result, which is what gets returned
			// when nothing sets ResultValue.
			context = Zendenia.Business.DataPortalManager.NewContext<TEntity, CreateCriteria>("LogScopeItemCategory", "NewItem", null, criteria, default(TEntity));
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);

				// A result other than None set during the invoke step skips the portal call, and
				// the current ResultValue is returned.
				if (context.Result == DataPortalResult.None)
				{
					// Passing runLocal as true forces the local portal whatever the configuration
					// says. A portal result that is not a TEntity fails the cast with
					// InvalidCastException, which the catch below handles.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
						context.ResultValue = (TEntity)(ILogScopeItemCategory)await DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.NewItemAsync(criteria).ConfigureAwait(false);
					else
						context.ResultValue = (TEntity)(ILogScopeItemCategory)await DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.NewItemAsync(criteria).ConfigureAwait(false);
				}

				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// The exception is not rethrown, so callers get ResultValue, which is usually
				// still the default, and must inspect the context through the event to see the
				// failure.
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}

			// This await runs on both the success and the failure path, after the exception
			// handling.
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		/// <summary>
		/// Creates a list of new instances.
		/// </summary>
		public async Task<TList> NewItemsAsync()
		{
			// The criteria come from the criteria manager, and runLocal is false, so the
			// configuration picks the portal.
			var criteria = CriteriaManager.NewCreateCriteria();
			return await NewItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Creates a list of new instances.
		/// </summary>
		public async Task<TList> NewItemsAsync(CreateCriteria criteria)
		{
			return await NewItemsAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Creates a list of new instances.
		/// </summary>
		public async Task<TList> NewItemsAsync(CreateCriteria criteria, bool runLocal)
		{
			var context = default(DataPortalContext<TList, CreateCriteria>);

			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			context = Zendenia.Business.DataPortalManager.NewContext<TList, CreateCriteria>("LogScopeItemCategory", "NewItems", null, criteria, default(TList));
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);

				if (context.Result == DataPortalResult.None)
				{
					// The list result is cast straight to TList, so a portal list of another type
					// throws and goes to the catch below.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
						context.ResultValue = (TList)await DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.NewItemsAsync(criteria).ConfigureAwait(false);
					else
						context.ResultValue = (TList)await DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.NewItemsAsync(criteria).ConfigureAwait(false);
				}

				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}

			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		/// <summary>
		/// Counts the instances matching the filter criteria.
		/// </summary>
		/// <param name="logScopeItemId">A filter value.</param>
		public async Task<long> GetItemCountAsync(long logScopeItemId)
		{
			var criteria = default(FetchCountCriteria<LogScopeItemCategoryField>);

			criteria = CriteriaManager.NewFetchCountCriteria<LogScopeItemCategoryField>();
			criteria.Filter = new Filter<LogScopeItemCategoryField>();
			// With 42 as the argument, the filter holds one item, LogScopeItemId Equal 42.
			criteria.Filter.AddFilterItem(LogScopeItemCategoryField.LogScopeItemId, ComparisonOperator.Equal, logScopeItemId);

			return await GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Counts the instances matching the filter criteria.
		/// </summary>
		/// <param name="logScopeItemIds">A filter value.</param>
		public async Task<long> GetItemCountAsync(System.Collections.Generic.IEnumerable<long> logScopeItemIds)
		{
			var criteria = default(FetchCountCriteria<LogScopeItemCategoryField>);

			criteria = CriteriaManager.NewFetchCountCriteria<LogScopeItemCategoryField>();
			criteria.Filter = new Filter<LogScopeItemCategoryField>();
			// The whole sequence is passed as the value of a single Equal filter item on
			// LogScopeItemId.
			criteria.Filter.AddFilterItem(LogScopeItemCategoryField.LogScopeItemId, ComparisonOperator.Equal, logScopeItemIds);

			return await GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}

		#endregion
	}
}
