using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents the data portal manager of scope users.
	/// </summary>
	/// <typeparam name="TEntity">The entity type the manager returns.</typeparam>
	/// <typeparam name="TList">The list type the manager returns.</typeparam>
	public class AuthorizationScopeUserManager<TEntity, TList> : DataPortalManagerBase<IAuthorizationScopeUser, TEntity, TList, AuthorizationScopeUserField, AuthorizationScopeUserRelation>
		where TEntity : IAuthorizationScopeUser
		where TList : IEnumerable<IAuthorizationScopeUser>
	{
		#region Public Methods

		/// <summary>
		/// Deletes the user from every scope; returns the number of scope users deleted.
		/// </summary>
		public async Task<int> DeleteItemsByUserIdAsync(string userId)
		{
			var criteria = CriteriaManager.NewDeleteCriteria<AuthorizationScopeUserField>();
			criteria.Filter.AddFilterItem(AuthorizationScopeUserField.UserId, ComparisonOperator.Equal, userId);
			return await this.DeleteAsync(criteria).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the scope users of the user, one for each scope that holds the user.
		/// </summary>
		public async Task<TList> GetItemsByUserIdAsync(string userId)
		{
			var criteria = CriteriaManager.NewFetchListCriteria<AuthorizationScopeUserField, AuthorizationScopeUserRelation>();
			criteria.Filter.AddFilterItem(AuthorizationScopeUserField.UserId, ComparisonOperator.Equal, userId);
			return await this.GetItemsAsync(criteria).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the scope users of the scopes and of the users that are given, sorted by user
		/// identifier, from each of the server connections that are given or else from the default
		/// one.
		/// </summary>
		/// <param name="serverConnectionIds">The server connections to read, or null.</param>
		/// <param name="authorizationScopeIds">The scopes, or null or none for all.</param>
		/// <param name="userIds">The users, or null or none for all.</param>
		/// <param name="rowCount">The number of users read from each server connection, or null for all.</param>
		/// <param name="sortReversed">true to sort by user identifier descending.</param>
		public async Task<TList> GetUsersAsync(IEnumerable<int> serverConnectionIds, IEnumerable<long> authorizationScopeIds, IEnumerable<string> userIds, int? rowCount, bool sortReversed)
		{
			var criteria = CriteriaManager.NewFetchListCriteria<AuthorizationScopeUserField, AuthorizationScopeUserRelation>();
			if (authorizationScopeIds != null && authorizationScopeIds.Any())
				criteria.Filter.AddFilterItem(AuthorizationScopeUserField.AuthorizationScopeId, ComparisonOperator.In, authorizationScopeIds);
			if (userIds != null && userIds.Any())
				criteria.Filter.AddFilterItem(AuthorizationScopeUserField.UserId, ComparisonOperator.In, userIds);
			criteria.RowCount = rowCount;
			criteria.SortItems.Add(AuthorizationScopeUserField.UserId, !sortReversed);
			if (serverConnectionIds == null || !serverConnectionIds.Any())
				return await this.GetItemsAsync(criteria).ConfigureAwait(false);
			var result = (TList)this.DataPortal.ResourceFactory.CreateItems(this.Resource);
			foreach (var serverConnectionId in serverConnectionIds)
			{
				ParameterManager.InitializeParameters(criteria, serverConnectionId);
				foreach (var item in await this.GetItemsAsync(criteria).ConfigureAwait(false))
					((IList)result).Add(item);
			}
			return result;
		}
		/// <summary>
		/// Loads the scope of the item, or of the items.
		/// </summary>
		public Task LoadAuthorizationScopeAsync(IAuthorizationScopeUser item, bool refresh, bool raisePropertyChanged, FetchCriteria<AuthorizationScopeField, AuthorizationScopeRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopesAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopesAsync(IEnumerable<IAuthorizationScopeUser> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeField, AuthorizationScopeRelation> criteria, string strategyContext)
		{
			return this.LoadParentsAsync(items, "AuthorizationScope", o => o.AuthorizationScope, o => o.AuthorizationScopeId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeManager, AuthorizationScopeField.AuthorizationScopeId, o => o.AuthorizationScopeId, refresh, raisePropertyChanged, criteria, strategyContext);
		}

		#endregion
		#region Protected Members

		protected override IDataPortalManager<IAuthorizationScopeUser, AuthorizationScopeUserField, AuthorizationScopeUserRelation> GetManager(IDataPortal dataPortal)
		{
			return dataPortal.AuthorizationScopeUserManager;
		}
		protected override Data.EntityManagerBase<IAuthorizationScopeUser, IAuthorizationScopeUser, IEnumerable<IAuthorizationScopeUser>, AuthorizationScopeUserField> GetEntityManager(Data.Model.GenericEntityFacade entityFacade)
		{
			return entityFacade.AuthorizationScopeUserManager;
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeUserManager class.
		/// </summary>
		/// <param name="dataPortal">The data portal of the manager.</param>
		/// <param name="runLocal">true to run every operation on the local portal.</param>
		public AuthorizationScopeUserManager(DataPortalBase dataPortal, bool runLocal)
			: base("AuthorizationScopeUser", dataPortal, runLocal)
		{
		}

		#endregion
	}
}
