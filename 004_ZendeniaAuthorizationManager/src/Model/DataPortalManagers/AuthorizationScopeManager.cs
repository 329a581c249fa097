using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents the data portal manager of authorization scopes; a scope carries its server
	/// connection, which routes its operations.
	/// </summary>
	/// <typeparam name="TEntity">The entity type the manager returns.</typeparam>
	/// <typeparam name="TList">The list type the manager returns.</typeparam>
	public class AuthorizationScopeManager<TEntity, TList> : DataPortalManagerBase<IAuthorizationScope, TEntity, TList, AuthorizationScopeField, AuthorizationScopeRelation>
		where TEntity : IAuthorizationScope
		where TList : IEnumerable<IAuthorizationScope>
	{
		#region Public Methods

		/// <summary>
		/// Deletes the scope of the server connection, with its children; returns the number of
		/// scopes deleted.
		/// </summary>
		public async Task<int> DeleteItemByPrimaryKeyAsync(int serverConnectionId, long authorizationScopeId)
		{
			var criteria = CriteriaManager.NewDeleteCriteria<AuthorizationScopeField>();
			criteria.Filter.AddFilterItem(AuthorizationScopeField.AuthorizationScopeId, ComparisonOperator.Equal, authorizationScopeId);
			ParameterManager.InitializeParameters(criteria, serverConnectionId);
			return await this.DeleteAsync(criteria).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the scope of the server connection with its exports, its resource actions and their
		/// claims, its first resource items with their claims and its first users.
		/// </summary>
		/// <param name="serverConnectionId">The server connection of the scope.</param>
		/// <param name="authorizationScopeId">The scope identifier.</param>
		/// <param name="resourceItemRowCount">The number of resource items loaded.</param>
		/// <param name="userRowCount">The number of users loaded.</param>
		public async Task<TEntity> GetItemAllIncludedAsync(int serverConnectionId, long authorizationScopeId, int resourceItemRowCount, int userRowCount)
		{
			var criteria = CriteriaManager.NewFetchCriteria<AuthorizationScopeField, AuthorizationScopeRelation>();
			criteria.Filter.AddFilterItem(AuthorizationScopeField.AuthorizationScopeId, ComparisonOperator.Equal, authorizationScopeId);
			criteria.IncludedEntities.AddRange(new[] { AuthorizationScopeRelation.AuthorizationScopeExports, AuthorizationScopeRelation.AuthorizationScopeResourceActions, AuthorizationScopeRelation.AuthorizationScopeResourceActionsAuthorizationScopeResourceActionClaims });
			ParameterManager.InitializeParameters(criteria, serverConnectionId);
			var item = await this.GetItemAsync(criteria).ConfigureAwait(false);
			if (item == null)
				return item;

			var resourceItems = CriteriaManager.NewFetchListCriteria<AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation>();
			resourceItems.RowCount = resourceItemRowCount;
			resourceItems.IncludedEntities.Add(AuthorizationScopeResourceItemRelation.AuthorizationScopeResourceItemClaims);
			ParameterManager.InitializeParameters(resourceItems, serverConnectionId);
			await this.LoadAuthorizationScopeResourceItemsAsync(item, true, false, resourceItems, null).ConfigureAwait(false);
			var users = CriteriaManager.NewFetchListCriteria<AuthorizationScopeUserField, AuthorizationScopeUserRelation>();
			users.RowCount = userRowCount;
			ParameterManager.InitializeParameters(users, serverConnectionId);
			await this.LoadAuthorizationScopeUsersAsync(item, true, false, users, null).ConfigureAwait(false);
			return item;
		}
		/// <summary>
		/// Loads the exports of the scope, or of the scopes.
		/// </summary>
		public Task LoadAuthorizationScopeExportsAsync(IAuthorizationScope item, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeExportField, AuthorizationScopeExportRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopeExportsAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopeExportsAsync(IEnumerable<IAuthorizationScope> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeExportField, AuthorizationScopeExportRelation> criteria, string strategyContext)
		{
			return this.LoadChildrenAsync(items, "AuthorizationScopeExports", o => o.AuthorizationScopeExports, o => o.AuthorizationScopeId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeExportManager, AuthorizationScopeExportField.AuthorizationScopeId, o => o.AuthorizationScopeId, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		/// <summary>
		/// Loads the resource actions of the scope, or of the scopes.
		/// </summary>
		public Task LoadAuthorizationScopeResourceActionsAsync(IAuthorizationScope item, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopeResourceActionsAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopeResourceActionsAsync(IEnumerable<IAuthorizationScope> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> criteria, string strategyContext)
		{
			return this.LoadChildrenAsync(items, "AuthorizationScopeResourceActions", o => o.AuthorizationScopeResourceActions, o => o.AuthorizationScopeId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeResourceActionManager, AuthorizationScopeResourceActionField.AuthorizationScopeId, o => o.AuthorizationScopeId, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		/// <summary>
		/// Loads the resource items of the scope, or of the scopes.
		/// </summary>
		public Task LoadAuthorizationScopeResourceItemsAsync(IAuthorizationScope item, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopeResourceItemsAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopeResourceItemsAsync(IEnumerable<IAuthorizationScope> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> criteria, string strategyContext)
		{
			return this.LoadChildrenAsync(items, "AuthorizationScopeResourceItems", o => o.AuthorizationScopeResourceItems, o => o.AuthorizationScopeId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeResourceItemManager, AuthorizationScopeResourceItemField.AuthorizationScopeId, o => o.AuthorizationScopeId, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		/// <summary>
		/// Loads the users of the scope, or of the scopes.
		/// </summary>
		public Task LoadAuthorizationScopeUsersAsync(IAuthorizationScope item, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeUserField, AuthorizationScopeUserRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopeUsersAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopeUsersAsync(IEnumerable<IAuthorizationScope> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeUserField, AuthorizationScopeUserRelation> criteria, string strategyContext)
		{
			return this.LoadChildrenAsync(items, "AuthorizationScopeUsers", o => o.AuthorizationScopeUsers, o => o.AuthorizationScopeId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeUserManager, AuthorizationScopeUserField.AuthorizationScopeId, o => o.AuthorizationScopeId, refresh, raisePropertyChanged, criteria, strategyContext);
		}

		#endregion
		#region Protected Members

		protected override IDataPortalManager<IAuthorizationScope, AuthorizationScopeField, AuthorizationScopeRelation> GetManager(IDataPortal dataPortal)
		{
			return dataPortal.AuthorizationScopeManager;
		}
		protected override Data.EntityManagerBase<IAuthorizationScope, IAuthorizationScope, IEnumerable<IAuthorizationScope>, AuthorizationScopeField> GetEntityManager(Data.Model.GenericEntityFacade entityFacade)
		{
			return entityFacade.AuthorizationScopeManager;
		}
		protected override int? GetServerConnectionId(IAuthorizationScope item)
		{
			return item?.ServerConnectionId;
		}
		/// <summary>
		/// The scopes fetched from a server connection take its identifier.
		/// </summary>
		protected override void OnAfterGetItems(ParameterCollection parameters, IEnumerable<IAuthorizationScope> items)
		{
			var serverConnection = ParameterManager.GetServerConnection(parameters);
			if (serverConnection == null || items == null)
				return;
			foreach (var item in items)
			{
				item.ServerConnectionId = serverConnection.ServerConnectionId;
			}
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeManager class.
		/// </summary>
		/// <param name="dataPortal">The data portal of the manager.</param>
		/// <param name="runLocal">true to run every operation on the local portal.</param>
		public AuthorizationScopeManager(DataPortalBase dataPortal, bool runLocal)
			: base("AuthorizationScope", dataPortal, runLocal)
		{
		}

		#endregion
	}
}
