/*
 * Keeps a sorted list of tree nodes, one per server connection and one per authorization scope on
 * it, and brings that list in line with the servers. ReloadAsync fetches each valid server's
 * scopes concurrently, then merges the results one server at a time. A merge adds or updates that
 * server's node and its scope nodes, repositioning each with SortItem. It then removes that
 * server's nodes that were not touched. The private constructor leaves GetTreeItemCollection as
 * the only way to create one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Net;
using Zendenia.AuthorizationManager.Net.Services.V1;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.UI;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed class TreeItemCollection : Core.BusinessBaseCollection<TreeItem>
	{
		#region Methods

		/// <summary>
		/// Returns null when the scope is null or lacks either id; otherwise it matches both ids.
		/// </summary>
		public TreeItem FindTreeItem(IAuthorizationScope item)
		{
			if (item == null)
				return null;
			if (!item.ServerConnectionId.HasValue)
				return null;
			if (!item.AuthorizationScopeId.HasValue)
				return null;

			return FindTreeItem(item.ServerConnectionId.Value, item.AuthorizationScopeId.Value);
		}
		public TreeItem FindTreeItem(int serverConnectionId, long applicationId)
		{
			// Linear scan; applicationId is compared with AuthorizationScopeId and the first match
			// wins.
			return this.Where(o => o.ServerConnectionId == serverConnectionId && o.AuthorizationScopeId == applicationId).FirstOrDefault();
		}
		public async Task ReloadAsync()
		{
			var dataFetchResults = new Collection<DataFetchResult>();
			foreach (var serverManager in SystemContext.Current.ServerManagers.ValidItems)
			{
				// The connection may be null if no configured connection has this id; the fetch
				// below then fails and is recorded.
				var serverConnection = Zendenia.AuthorizationManager.SystemContext.Current.UserConfiguration.ServerConnections.Items.Where(o => o.ServerConnectionId == serverManager.ServerConnectionId).FirstOrDefault();

				var dataFetchResult = new DataFetchResult()
				{
					ServerManager = serverManager,
					ServerConnection = serverConnection
				};
				dataFetchResults.Add(dataFetchResult);
			}

			var tasks = new List<Task>();
			var itemCount = dataFetchResults.Count;
			for (var itemIndex = 0; itemIndex < itemCount; itemIndex = itemIndex + 1)
			{
				// Each task writes only the DataFetchResult at its own index, so the concurrent
				// fetches share no written state.
				tasks.Add(ReloadAsync(dataFetchResults, itemIndex));
			}
			if (tasks.Count > 0)
				await Task.WhenAll(tasks);

			itemCount = dataFetchResults.Count;
			for (var itemIndex = 0; itemIndex < itemCount; itemIndex = itemIndex + 1)
			{
				var dataFetchResult = dataFetchResults[itemIndex];
				// A failed server is skipped before pruning, so its existing nodes stay as they
				// were.
				if (dataFetchResult.Exception != null)
					continue;

				// Collects the keys touched for this server; anything of this server not in the
				// set afterwards is removed.
				var ids = new HashSet<string>();
				ProcessServer(ids, dataFetchResult.ServerConnection, dataFetchResult.ServerManager);
				foreach (var application in dataFetchResult.AuthorizationScopes)
				{
					ProcessAuthorizationScope(ids, dataFetchResult.ServerConnection, dataFetchResult.ServerManager, application);
				}

				var treeItemCount = this.Count;
				// Walks backwards so a removal doesn't shift the indexes still to be visited.
				for (var treeItemIndex = treeItemCount - 1; treeItemIndex >= 0; treeItemIndex = treeItemIndex - 1)
				{
					var treeItem = this[treeItemIndex];
					if (treeItem.ServerConnectionId != dataFetchResult.ServerConnection.ServerConnectionId)
						continue;
					if (ids.Contains(treeItem.TreeItemId))
						continue;

					// A node of a scope that is gone is removed without CollectionChanging, which
					// the scope page takes for a user's request to delete the scope.
					using (new BusinessCollectionSettingsManager(this, BusinessCollectionEvents.All & ~BusinessCollectionEvents.NotifyCollectionChanging))
					{
						Remove(treeItem);
					}
				}
			}
		}
		private async Task ReloadAsync(Collection<DataFetchResult> dataFetchResults, int index)
		{
			var dataFetchResult = dataFetchResults[index];
			try
			{
				// Any exception, including one from a missing connection or id, is caught below,
				// so one server never faults WhenAll.
				var fetchListCriteria = ParameterManager.GetAuthorizationScopeFetchListCriteria(dataFetchResult.ServerConnection.ServerConnectionId.Value);
				var result = await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync(fetchListCriteria);
				dataFetchResult.AuthorizationScopes = result;
				dataFetchResult.Exception = null;
			}
			catch (Exception ex)
			{
				dataFetchResult.Exception = ex;
			}
		}
		public static TreeItemCollection GetTreeItemCollection()
		{
			var item = new TreeItemCollection();
			return item;
		}
		#endregion

		#region Private

		private const string FullNameSeparator = "/";

		/// <summary>
		/// A key already in ids returns early, so duplicates in one pass are processed once.
		/// </summary>
		private void ProcessServer(HashSet<string> ids, IServerConnection serverConnection, ServerManager serverManager)
		{
			var key = TreeItem.GetTreeItemId(serverConnection.ServerConnectionId.Value);
			if (ids.Contains(key))
				return;

			ids.Add(key);
			var treeItem = this.Where(o => o.TreeItemId == key).FirstOrDefault();
			if (treeItem == null)
			{
				treeItem = new TreeItem()
				{
					ServerConnectionId = serverConnection.ServerConnectionId.Value,
					IsServer = true,
					IsAuthorizationScope = false,
					ServerManager = serverManager
				};
				this.Add(treeItem);
			}
			else
			{
				treeItem.ServerManager = serverManager;
			}

			// The sort order is set before SortItem, which moves the node by that value.
			treeItem.SortOrder = TreeItem.GetSortOrder(serverConnection.ServerConnectionId.Value);
			SortItem(treeItem);

			treeItem.Name = serverConnection.Name;
			treeItem.FullName = serverConnection.Name;
			treeItem.ItemTooltip = "Server: " + treeItem.Name;
			treeItem.IsEnabled = serverConnection.IsEnabled;
		}
		private void ProcessAuthorizationScope(HashSet<string> ids, IServerConnection serverConnection, ServerManager serverManager, IAuthorizationScope application)
		{
			var key = TreeItem.GetTreeItemId(serverConnection.ServerConnectionId.Value, application.AuthorizationScopeId);
			if (ids.Contains(key))
				return;

			ids.Add(key);
			var treeItem = this.Where(o => o.TreeItemId == key).FirstOrDefault();
			if (treeItem == null)
			{
				treeItem = new TreeItem()
				{
					ServerConnectionId = serverConnection.ServerConnectionId.Value,
					AuthorizationScopeId = application.AuthorizationScopeId,
					IsServer = false,
					IsAuthorizationScope = true,
					ServerManager = serverManager
				};
				this.Add(treeItem);
			}
			else
			{
				treeItem.ServerManager = serverManager;
			}

			treeItem.SortOrder = TreeItem.GetSortOrder(serverConnection.ServerConnectionId.Value, application.AuthorizationScopeId);
			SortItem(treeItem);

			treeItem.Name = application.Name;
			// A server "Prod" and a scope "Billing" give "Prod/Billing".
			treeItem.FullName = serverConnection.Name + FullNameSeparator + treeItem.Name;
			treeItem.ItemTooltip = "Authorization Scope: " + treeItem.Name;
			treeItem.IsEnabled = application.IsEnabled;
		}
		/// <summary>
		/// Moves only this item, assuming the others are already in order: with orders [1,3,5,2]
		/// and item 2 last, it swaps left past 5 and 3, stops at 1, giving [1,2,3,5]. Equal orders
		/// stop the walk.
		/// </summary>
		private void SortItem(TreeItem item)
		{
			var itemCount = this.Count;
			var itemIndex = this.IndexOf(item);
			while (itemIndex < (itemCount - 1))
			{
				var compareItem = this[itemIndex + 1];
				if (item.SortOrder.CompareTo(compareItem.SortOrder) > 0)
				{
					SwapItems(itemIndex, itemIndex + 1);
					itemIndex = itemIndex + 1;
				}
				else
				{
					break;
				}
			}
			while (itemIndex > 0)
			{
				var compareItem = this[itemIndex - 1];
				if (item.SortOrder.CompareTo(compareItem.SortOrder) < 0)
				{
					SwapItems(itemIndex, itemIndex - 1);
					itemIndex = itemIndex - 1;
				}
				else
				{
					break;
				}
			}
		}
		private void SwapItems(int index1, int index2)
		{
			// Between the two assignments the same item sits in both slots.
			var item = this[index1];
			this[index1] = this[index2];
			this[index2] = item;
		}

		private TreeItemCollection()
		{

		}
		#endregion
	}
}
