using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents the data portal manager of resource action claims.
	/// </summary>
	/// <typeparam name="TEntity">The entity type the manager returns.</typeparam>
	/// <typeparam name="TList">The list type the manager returns.</typeparam>
	public class AuthorizationScopeResourceActionClaimManager<TEntity, TList> : DataPortalManagerBase<IAuthorizationScopeResourceActionClaim, TEntity, TList, AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation>
		where TEntity : IAuthorizationScopeResourceActionClaim
		where TList : IEnumerable<IAuthorizationScopeResourceActionClaim>
	{
		#region Public Methods

		/// <summary>
		/// Loads the resource action of the item, or of the items.
		/// </summary>
		public Task LoadAuthorizationScopeResourceActionAsync(IAuthorizationScopeResourceActionClaim item, bool refresh, bool raisePropertyChanged, FetchCriteria<AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopeResourceActionsAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopeResourceActionsAsync(IEnumerable<IAuthorizationScopeResourceActionClaim> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> criteria, string strategyContext)
		{
			return this.LoadParentsAsync(items, "AuthorizationScopeResourceAction", o => o.AuthorizationScopeResourceAction, o => o.AuthorizationScopeResourceActionId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeResourceActionManager, AuthorizationScopeResourceActionField.AuthorizationScopeResourceActionId, o => o.AuthorizationScopeResourceActionId, refresh, raisePropertyChanged, criteria, strategyContext);
		}

		#endregion
		#region Protected Members

		protected override IDataPortalManager<IAuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation> GetManager(IDataPortal dataPortal)
		{
			return dataPortal.AuthorizationScopeResourceActionClaimManager;
		}
		protected override Data.EntityManagerBase<IAuthorizationScopeResourceActionClaim, IAuthorizationScopeResourceActionClaim, IEnumerable<IAuthorizationScopeResourceActionClaim>, AuthorizationScopeResourceActionClaimField> GetEntityManager(Data.Model.GenericEntityFacade entityFacade)
		{
			return entityFacade.AuthorizationScopeResourceActionClaimManager;
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeResourceActionClaimManager class.
		/// </summary>
		/// <param name="dataPortal">The data portal of the manager.</param>
		/// <param name="runLocal">true to run every operation on the local portal.</param>
		public AuthorizationScopeResourceActionClaimManager(DataPortalBase dataPortal, bool runLocal)
			: base("AuthorizationScopeResourceActionClaim", dataPortal, runLocal)
		{
		}

		#endregion
	}
}
