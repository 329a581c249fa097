using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.Logging;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemManager<TEntity, TList> : BusinessManagerBase
			where TEntity : ILogScopeItem
			where TList : IEnumerable<ILogScopeItem>
	{
		#region Private Properties

		private IDataPortalManager DataPortalManager { get; set; }

		#endregion

		#region Public Methods

		public async Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeItemField> criteria)
		{
			return await GetItemCountAsync(criteria, false);
		}

		public async Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeItemField> criteria, bool runLocal)
		{
			// The true argument is passed through to the underlying count call; only the count
			// value of the portal result is returned.
			var result = await GetItemCountAsync(criteria, true, runLocal);
			return result.ResultValue;
		}

		public async Task LoadLogScopeItemCategoriesAsync(ILogScopeItem item, bool refresh, bool raisePropertyChanged, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			await LoadLogScopeItemCategoriesAsync(item, refresh, raisePropertyChanged, criteria, false);
		}

		public async Task LoadLogScopeItemCategoriesAsync(IEnumerable<ILogScopeItem> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			await LoadLogScopeItemCategoriesAsync(items, refresh, raisePropertyChanged, criteria, false);
		}

		public async Task LoadLogScopeAsync(ILogScopeItem item, bool refresh, bool raisePropertyChanged, FetchCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			await LoadLogScopeAsync(item, refresh, raisePropertyChanged, criteria, false);
		}

		public async Task LoadLogScopesAsync(IEnumerable<ILogScopeItem> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			await LoadLogScopesAsync(items, refresh, raisePropertyChanged, criteria, false);
		}

		public async Task<TEntity> SaveItemAsync(TEntity item)
		{
			// A null settings value is passed on as is; the overloads that take a SaveMode build
			// new settings holding only that mode.
			return await SaveItemAsync(item, (SaveSettings)null, false);
		}

		public async Task<TEntity> SaveItemAsync(TEntity item, SaveMode mode)
		{
			return await SaveItemAsync(item, new SaveSettings() { Mode = mode }, false);
		}

		public async Task<TEntity> SaveItemAsync(TEntity item, SaveSettings settings)
		{
			return await SaveItemAsync(item, settings, false);
		}

		public async Task<TEntity> SaveItemAsync(TEntity item, SaveSettings settings, bool runLocal)
		{
			// The before hook must run before the portal call, as it fills the settings'
			// parameters that the after hook later reads.
			OnBeforeSaveItem(GetDataPortalContext(item, new SaveContext<ILogScopeItem>(item, settings), DataPortalOperationType.Save));
			var result = await DataPortalManager.SaveItemAsync(item, settings, runLocal);
			OnAfterSaveItem(result);
			return result.ResultValue;
		}

		public async Task<TList> SaveItemsAsync(TList items)
		{
			return await SaveItemsAsync(items, (SaveSettings)null, false);
		}

		public async Task<TList> SaveItemsAsync(TList items, SaveMode mode)
		{
			return await SaveItemsAsync(items, new SaveSettings() { Mode = mode }, false);
		}

		public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings)
		{
			return await SaveItemsAsync(items, settings, false);
		}

		public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings, bool runLocal)
		{
			OnBeforeSaveItems(GetDataPortalContext(items, new SaveContext<IEnumerable<ILogScopeItem>>(items, settings), DataPortalOperationType.Save));
			var result = await DataPortalManager.SaveItemsAsync(items, settings, runLocal);
			OnAfterSaveItems(result);
			return result.ResultValue;
		}

		public async Task<CommandCriteria> ExecuteAsync(string commandId, ParameterCollection parameters)
		{
			return await ExecuteAsync(commandId, parameters, false);
		}

		public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
		{
			return await ExecuteAsync(criteria, false);
		}

		public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria, bool runLocal)
		{
			var result = await DataPortalManager.ExecuteAsync(criteria, runLocal);
			return result.ResultValue;
		}

		#endregion

		#region Constructors

		public LogScopeItemManager(IDataPortalManager dataPortalManager)
		{
			DataPortalManager = dataPortalManager;
		}

		#endregion

		#region Internal Static Methods

		internal static IEnumerable<ILogScopeItem> GetItemsWithUnloadedRelation(IEnumerable<ILogScopeItem> items, LogScopeItemRelation relation, bool refresh, ICriteria criteria)
		{
			// A null input yields null, not an empty sequence, so callers must check for null.
			if (items == null)
				return null;
			switch (relation)
			{
				case LogScopeItemRelation.LogScopeItemCategories:
					// Only a null category list counts as unloaded; an empty list is treated as
					// already loaded and is skipped unless refresh is set.
					return items.Where(o => refresh || o.LogScopeItemCategories == null);
				case LogScopeItemRelation.LogScope:
					// An item counts as unloaded when refresh is set, it has no scope id, its
					// scope is not loaded, or the loaded scope carries a different id than
					// LogScopeId; a stale scope is therefore reloaded.
					return items.Where(o => refresh || !o.LogScopeId.HasValue || o.LogScope == null || o.LogScope.LogScopeId != o.LogScopeId.Value);
			}
			// Relations other than categories and scope are not handled and give null.
			return null;
		}

		#endregion

		#region Public Legacy Methods

		public async Task<TList> GetItemsAsync(int? serverConnectionId, long logScopeId, EventType? eventType, string category, string message, int? rowCount)
		{
			var criteria = CriteriaManager.NewFetchListCriteria<LogScopeItemField, LogScopeItemRelation>();
			criteria.FilterItems = new FilterItemCollection<LogScopeItemField>();
			criteria.FilterItems.AddFilter(LogScopeItemField.LogScopeId, ComparisonOperator.Equals, logScopeId);
			if (eventType.HasValue)
				criteria.FilterItems.AddFilter(LogScopeItemField.EventType, ComparisonOperator.Equals, (int)eventType.Value);
			// A null category or message adds no filter, while an empty string still filters on an
			// exact match.
			if (category != null)
				criteria.FilterItems.AddFilter(LogScopeItemField.Category, ComparisonOperator.Equals, category);
			if (message != null)
				criteria.FilterItems.AddFilter(LogScopeItemField.Message, ComparisonOperator.Equals, message);
			// Parameters are set after the filters; a null serverConnectionId is passed through
			// unchanged.
			ParameterManager.InitializeParameters(criteria, serverConnectionId);
			// The list is fetched with the parent LogScope relation loaded.
			criteria.RelationKey = (int)LogScopeItemRelation.LogScope;
			// A null rowCount is assigned as is, with no limit applied here.
			criteria.RowCount = rowCount;
			return await GetListAsync(criteria, true);
		}

		public async Task<int> DeleteItemAsync(long logScopeItemId)
		{
			var criteria = CriteriaManager.NewDeleteCriteria<LogScopeItemField>();
			criteria.FilterItems = new FilterItemCollection<LogScopeItemField>();
			criteria.FilterItems.AddFilter(LogScopeItemField.LogScopeItemId, ComparisonOperator.Equals, logScopeItemId);
			// The delete returns the integer result of DeleteAsync for a single item id.
			return await DeleteAsync(criteria, false).ConfigureAwait(false);
		}

		public async Task<int> DeleteItemsByLogScopeAsync(long logScopeId)
		{
			return await DeleteItemsByLogScopeAsync(logScopeId, null).ConfigureAwait(false);
		}

		public async Task<int> DeleteItemsByLogScopeAsync(long logScopeId, DeleteCriteria<LogScopeItemField> criteria)
		{
			// A caller's criteria is extended in place, so its existing filters are combined with
			// the scope filter, and a reused criteria object gains one more scope filter on each
			// call.
			if (criteria == null)
				criteria = CriteriaManager.NewDeleteCriteria<LogScopeItemField>();
			if (criteria.FilterItems == null)
				criteria.FilterItems = new FilterItemCollection<LogScopeItemField>();
			criteria.FilterItems.AddFilter(LogScopeItemField.LogScopeId, ComparisonOperator.Equals, logScopeId);
			return await DeleteAsync(criteria, false);
		}

		#endregion

		#region Private Methods

		private void OnBeforeSaveItem(DataPortalContext<TEntity, SaveContext<ILogScopeItem>> dataPortalContext)
		{
			// Parameters are set up from the item's own ServerConnectionId before the portal call,
			// so the save is routed to the connection the item came from.
			ParameterManager.InitializeParameters<ILogScopeItem>(dataPortalContext.OperationContext, dataPortalContext.OperationContext.Item.ServerConnectionId);
		}

		private void OnBeforeSaveItems(DataPortalContext<TList, SaveContext<IEnumerable<ILogScopeItem>>> dataPortalContext)
		{
			// The whole batch takes its server connection from the first item; later items with
			// another ServerConnectionId are saved through that same connection. An empty batch
			// gets no parameters.
			var item = dataPortalContext.OperationContext.Item.FirstOrDefault();
			if (item == null)
				return;
			ParameterManager.InitializeParameters<IEnumerable<ILogScopeItem>>(dataPortalContext.OperationContext, item.ServerConnectionId);
		}

		private void OnAfterGetItem(DataPortalContext<TEntity, FetchCriteria<LogScopeItemField, LogScopeItemRelation>> dataPortalContext)
		{
			var serverConnection = ParameterManager.GetServerConnection(dataPortalContext.OperationContext.Parameters);
			if (dataPortalContext.ResultValue != null && serverConnection != null)
			{
				TEntity item = dataPortalContext.ResultValue;
				item.ServerConnectionId = serverConnection.ServerConnectionId;
			}
		}

		private void OnAfterGetItems(DataPortalContext<TList, FetchListCriteria<LogScopeItemField, LogScopeItemRelation>> dataPortalContext)
		{
			// Every fetched item is stamped with the connection from the fetch parameters; nothing
			// is stamped when the result or the connection is null.
			var serverConnection = ParameterManager.GetServerConnection(dataPortalContext.OperationContext.Parameters);
			if (dataPortalContext.ResultValue != null && serverConnection != null)
			{
				foreach (ILogScopeItem item in dataPortalContext.ResultValue)
				{
					item.ServerConnectionId = serverConnection.ServerConnectionId;
				}
			}
		}

		private void OnAfterSaveItem(DataPortalContext<TEntity, SaveContext<ILogScopeItem>> dataPortalContext)
		{
			// The connection is read back from the save settings' parameters, so results are
			// tagged with the connection the save actually used. If the connection cannot be
			// resolved, ServerConnectionId is left unchanged.
			var serverConnection = ParameterManager.GetServerConnection(dataPortalContext.OperationContext.Settings.Parameters);
			if (dataPortalContext.ResultValue != null && serverConnection != null)
			{
				TEntity item = dataPortalContext.ResultValue;
				item.ServerConnectionId = serverConnection.ServerConnectionId;
			}
		}

		private void OnAfterSaveItems(DataPortalContext<TList, SaveContext<IEnumerable<ILogScopeItem>>> dataPortalContext)
		{
			var serverConnection = ParameterManager.GetServerConnection(dataPortalContext.OperationContext.Settings.Parameters);
			if (dataPortalContext.ResultValue != null && serverConnection != null)
			{
				foreach (ILogScopeItem item in dataPortalContext.ResultValue)
				{
					item.ServerConnectionId = serverConnection.ServerConnectionId;
				}
			}
		}

		#endregion
	}
}
