/*
 * Saves and deletes log scope items through the injected data portal manager, and picks which
 * items still need a relation loaded. Every SaveItemAsync and SaveItemsAsync overload shown ends
 * in a three-argument call whose last argument is false. The private hooks carry a server
 * connection through each operation. Before a save they set up parameters from an item's
 * ServerConnectionId, and after a fetch or save they stamp the resolved connection's id back onto
 * every returned item.
 */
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

		public async Task<TEntity> SaveItemAsync(TEntity item)
		{
			// Passes null settings, so the save hooks see a null Settings and reach its Parameters
			// only through a null-conditional.
			return await SaveItemAsync(item, (SaveSettings)null, false);
		}

		public async Task<TEntity> SaveItemAsync(TEntity item, SaveMode mode)
		{
			// Builds a fresh SaveSettings that carries only the mode.
			return await SaveItemAsync(item, new SaveSettings() { Mode = mode }, false);
		}

		public async Task<TEntity> SaveItemAsync(TEntity item, SaveSettings settings)
		{
			return await SaveItemAsync(item, settings, false);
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

		#endregion

		#region Constructors

		public LogScopeItemManager(IDataPortalManager dataPortalManager)
		{
			DataPortalManager = dataPortalManager;
		}

		#endregion

		#region Internal Static Methods

		/// <summary>
		/// Returns null for null items and for any relation the switch does not handle. Where is
		/// lazy, so the selection is evaluated only on enumeration. With refresh false and
		/// LogScopeItemCategories null on one of three items, one item is yielded; with refresh
		/// true, all three are.
		/// </summary>
		internal static IEnumerable<ILogScopeItem> GetItemsWithUnloadedRelation(IEnumerable<ILogScopeItem> items, LogScopeItemRelation relation, bool refresh, ICriteria criteria)
		{
			if (items == null)
				return null;
			switch (relation)
			{
				case LogScopeItemRelation.LogScopeItemCategories:
					return items.Where(o => refresh || o.LogScopeItemCategories == null);
				case LogScopeItemRelation.LogScope:
					// An item counts as unloaded when refresh is set, its scope is not loaded, or
					// the loaded scope carries a different id than LogScopeId; a stale scope is
					// therefore reloaded.
					return items.Where(o => refresh || o.LogScope == null || o.LogScope.LogScopeId != o.LogScopeId);
			}
			return null;
		}

		#endregion

		#region Public Legacy Methods

		public async Task<int> DeleteItemAsync(long logScopeItemId)
		{
			// Deletes by an equality filter on LogScopeItemId and returns the int from DeleteAsync
			// unchanged.
			var criteria = CriteriaManager.NewDeleteCriteria<LogScopeItemField>();
			criteria.Filter = new Filter<LogScopeItemField>();
			criteria.Filter.AddFilterItem(LogScopeItemField.LogScopeItemId, ComparisonOperator.Equal, logScopeItemId);
			return await DeleteAsync(criteria, false).ConfigureAwait(false);
		}

		public async Task<int> DeleteItemsByLogScopeAsync(long logScopeId)
		{
			// Forwards with a null second argument.
			return await DeleteItemsByLogScopeAsync(logScopeId, null).ConfigureAwait(false);
		}

		#endregion

		#region Private Methods

		private void OnBeforeSaveItem(DataPortalContext<TEntity, SaveContext<ILogScopeItem>> dataPortalContext)
		{
			// Parameters for a single save are keyed to that item's ServerConnectionId.
			ParameterManager.InitializeParameters<ILogScopeItem>(dataPortalContext.OperationContext, dataPortalContext.OperationContext.Item.ServerConnectionId);
		}

		private void OnBeforeSaveItems(DataPortalContext<TList, SaveContext<IEnumerable<ILogScopeItem>>> dataPortalContext)
		{
			// A batch uses its first item's ServerConnectionId for all items; an empty batch skips
			// parameter setup entirely.
			var item = dataPortalContext.OperationContext.Item.FirstOrDefault();
			if (item == null)
				return;
			ParameterManager.InitializeParameters<IEnumerable<ILogScopeItem>>(dataPortalContext.OperationContext, item.ServerConnectionId);
		}

		private void OnAfterGetItem(DataPortalContext<TEntity, FetchCriteria<LogScopeItemField, LogScopeItemRelation>> dataPortalContext)
		{
			// The connection is resolved from the fetch's parameters. If either the result or the
			// connection is null, the item keeps its current ServerConnectionId.
			var serverConnection = ParameterManager.GetServerConnection(dataPortalContext.OperationContext.Parameters);
			if (dataPortalContext.ResultValue != null && serverConnection != null)
			{
				TEntity item = dataPortalContext.ResultValue;
				item.ServerConnectionId = serverConnection.ServerConnectionId;
			}
		}

		private void OnAfterGetItems(DataPortalContext<TList, FetchListCriteria<LogScopeItemField, LogScopeItemRelation>> dataPortalContext)
		{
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
			// Settings can be null, for example after SaveItemAsync(item), so Parameters is read
			// through ?. and a null is passed on.
			var serverConnection = ParameterManager.GetServerConnection(dataPortalContext.OperationContext.Settings?.Parameters);
			if (dataPortalContext.ResultValue != null && serverConnection != null)
			{
				TEntity item = dataPortalContext.ResultValue;
				item.ServerConnectionId = serverConnection.ServerConnectionId;
			}
		}

		private void OnAfterSaveItems(DataPortalContext<TList, SaveContext<IEnumerable<ILogScopeItem>>> dataPortalContext)
		{
			var serverConnection = ParameterManager.GetServerConnection(dataPortalContext.OperationContext.Settings?.Parameters);
			// Every returned item gets the same connection id; nothing is changed when the result
			// list or the connection is null.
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
