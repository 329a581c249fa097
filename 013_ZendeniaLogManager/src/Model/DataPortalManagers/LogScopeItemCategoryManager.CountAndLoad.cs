/*
 * Counts LogScopeItemCategory records through the data portal and fills the LogScopeItem relation
 * of categories, either one at a time or in a batch. The count overloads funnel into the overload
 * taking criteria and runLocal, which wraps the call in a context object so event handlers see it
 * before the call, after it and on failure. When no handler has set a result, the call goes to the
 * local portal if the caller or configuration asks for it, and otherwise to the remote one. The
 * load methods fetch through the generic portal and can raise a LogScopeItem property change
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemCategoryManager<TEntity, TList> : BusinessManagerBase where TEntity : ILogScopeItemCategory where TList : IEnumerable<ILogScopeItemCategory>
	{
		#region Methods

		#region Data Portal - Count

		public async Task<long> GetItemCountAsync()
		{
			// Builds default count criteria and passes runLocal as false, so only configuration
			// decides between local and remote execution.
			var criteria = CriteriaManager.NewFetchCountCriteria<LogScopeItemCategoryField>();
			return await GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}

		public virtual async Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeItemCategoryField> criteria)
		{
			return await GetItemCountAsync(criteria, false).ConfigureAwait(false);
		}

		public virtual async Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeItemCategoryField> criteria, bool runLocal)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			// The context carries the criteria and the long result through the event hooks, and
			// the value returned at the end is read from context.ResultValue.
			var context = Zendenia.Business.DataPortalManager.NewContext<long, FetchCountCriteria<LogScopeItemCategoryField>>("LogScopeItemCategory", "GetCount", null, criteria, 0L);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				// A DataPortalInvoke handler can supply the result itself, and a portal is called
				// only when Result is still None.
				if (context.Result == DataPortalResult.None)
				{
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(context))
						context.ResultValue = await DataPortalManager.LocalDataPortal.LogScopeItemCategoryManager.GetItemCountAsync(criteria).ConfigureAwait(false);
					else
						context.ResultValue = await DataPortalManager.RemoteDataPortal.LogScopeItemCategoryManager.GetItemCountAsync(criteria).ConfigureAwait(false);
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// The exception is stored on the context and announced to handlers rather than
				// rethrown here, so execution continues to the final DoTaskAsync and the return of
				// context.ResultValue.
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion

		public async Task LoadLogScopeItemAsync(ILogScopeItemCategory item, bool refresh = false, bool raisePropertyChanged = false, FetchCriteria<LogScopeItemField, LogScopeItemRelation> criteria = null)
		{
			// Both branches behave the same way: the related item is fetched by LogScopeItemId
			// only when none is loaded yet or refresh is true.
			if (item.DataRowStateIsNew)
			{
				if (item.LogScopeItem == null || refresh)
				{
					var task = (Task<ILogScopeItem>)null;
					ILogScopeItem logScopeItem = task != null
						? await task.ConfigureAwait(false)
						: await DataPortalManager.GenericDataPortal.LogScopeItemManager.GetItemByPrimaryKeyAsync(item.LogScopeItemId, criteria).ConfigureAwait(false);
					item.LogScopeItem = logScopeItem;
					if (raisePropertyChanged)
					{
						(item as IOnPropertyChanged)?.OnPropertyChanged("LogScopeItem", true, false);
					}
				}
			}
			else
			{
				if (item.LogScopeItem == null || refresh)
				{
					var task = (Task<ILogScopeItem>)null;
					ILogScopeItem logScopeItem = task != null
						? await task.ConfigureAwait(false)
						: await DataPortalManager.GenericDataPortal.LogScopeItemManager.GetItemByPrimaryKeyAsync(item.LogScopeItemId, criteria).ConfigureAwait(false);
					item.LogScopeItem = logScopeItem;
					if (raisePropertyChanged)
					{
						(item as IOnPropertyChanged)?.OnPropertyChanged("LogScopeItem", true, false);
					}
				}
			}
		}

		public async Task LoadLogScopeItemsAsync(IEnumerable<ILogScopeItemCategory> items, bool refresh = false, bool raisePropertyChanged = false, FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria = null)
		{
			if (items == null)
				return;
			// Narrows the items using refresh and criteria, then fetches the related items for
			// that selection in one batched call rather than one call per item.
			var selectedItems = GetItemsWithUnloadedRelation(items, LogScopeItemCategoryRelation.LogScopeItem, refresh, criteria);
			var children = await DataPortalManager.GenericDataPortal.LogScopeItemManager.GetItemsByLogScopeItemCategoriesAsync(selectedItems, criteria).ConfigureAwait(false);
			var values = children.ToDictionary(p => p.LogScopeItemId, true);
			foreach (var item in selectedItems)
			{
				// An item whose LogScopeItemId has no entry in the dictionary keeps its current
				// LogScopeItem and raises no change notification.
				if (values.TryGetValue(item.LogScopeItemId, out ILogScopeItem value))
				{
					if (value != null)
						item.LogScopeItem = DataPortalManager.GenericEntityFacade.LogScopeItemManager.Copy(value, new CopySettings(FieldCopyOptions.All | FieldCopyOptions.AutomaticFields, true, null));
					else
						item.LogScopeItem = null;
					if (raisePropertyChanged)
					{
						(item as IOnPropertyChanged)?.OnPropertyChanged("LogScopeItem", true, false);
					}
				}
			}
		}

		#endregion
	}
}
