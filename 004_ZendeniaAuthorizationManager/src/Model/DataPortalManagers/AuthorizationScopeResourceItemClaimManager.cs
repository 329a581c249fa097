using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents the data portal manager of resource item claims.
	/// </summary>
	/// <typeparam name="TEntity">The entity type the manager returns.</typeparam>
	/// <typeparam name="TList">The list type the manager returns.</typeparam>
	public class AuthorizationScopeResourceItemClaimManager<TEntity, TList> : DataPortalManagerBase<IAuthorizationScopeResourceItemClaim, TEntity, TList, AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation>
		where TEntity : IAuthorizationScopeResourceItemClaim
		where TList : IEnumerable<IAuthorizationScopeResourceItemClaim>
	{
		#region Public Methods

		/// <summary>
		/// Loads the resource item of the item, or of the items.
		/// </summary>
		public Task LoadAuthorizationScopeResourceItemAsync(IAuthorizationScopeResourceItemClaim item, bool refresh, bool raisePropertyChanged, FetchCriteria<AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopeResourceItemsAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopeResourceItemsAsync(IEnumerable<IAuthorizationScopeResourceItemClaim> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> criteria, string strategyContext)
		{
			return this.LoadParentsAsync(items, "AuthorizationScopeResourceItem", o => o.AuthorizationScopeResourceItem, o => o.AuthorizationScopeResourceItemId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeResourceItemManager, AuthorizationScopeResourceItemField.AuthorizationScopeResourceItemId, o => o.AuthorizationScopeResourceItemId, refresh, raisePropertyChanged, criteria, strategyContext);
		}

		#endregion
		#region Protected Members

		protected override IDataPortalManager<IAuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation> GetManager(IDataPortal dataPortal)
		{
			return dataPortal.AuthorizationScopeResourceItemClaimManager;
		}
		protected override Data.EntityManagerBase<IAuthorizationScopeResourceItemClaim, IAuthorizationScopeResourceItemClaim, IEnumerable<IAuthorizationScopeResourceItemClaim>, AuthorizationScopeResourceItemClaimField> GetEntityManager(Data.Model.GenericEntityFacade entityFacade)
		{
			return entityFacade.AuthorizationScopeResourceItemClaimManager;
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeResourceItemClaimManager class.
		/// </summary>
		/// <param name="dataPortal">The data portal of the manager.</param>
		/// <param name="runLocal">true to run every operation on the local portal.</param>
		public AuthorizationScopeResourceItemClaimManager(DataPortalBase dataPortal, bool runLocal)
			: base("AuthorizationScopeResourceItemClaim", dataPortal, runLocal)
		{
		}

		#endregion
	}
}
