/*
 * Loads the relations of resource actions through the data portal: the scope each action belongs
 * to and the claims that belong to each action. Each single-item load wraps the item in a
 * one-element array and calls the list form. The list form hands the base loader the relation
 * name, the property that holds the result, the keys to match and the portal manager of the
 * related entity. GetManager and GetEntityManager pick the resource action managers out of a given
 * portal and entity facade.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents the data portal manager of resource actions.
	/// </summary>
	/// <typeparam name="TEntity">The entity type the manager returns.</typeparam>
	/// <typeparam name="TList">The list type the manager returns.</typeparam>
	public class AuthorizationScopeResourceActionManager<TEntity, TList> : DataPortalManagerBase<IAuthorizationScopeResourceAction, TEntity, TList, AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation>
		where TEntity : IAuthorizationScopeResourceAction
		where TList : IEnumerable<IAuthorizationScopeResourceAction>
	{
		#region Public Methods

		/// <summary>
		/// Loads the scope of the item, or of the items.
		/// </summary>
		public Task LoadAuthorizationScopeAsync(IAuthorizationScopeResourceAction item, bool refresh, bool raisePropertyChanged, FetchCriteria<AuthorizationScopeField, AuthorizationScopeRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopesAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopesAsync(IEnumerable<IAuthorizationScopeResourceAction> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeField, AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// For the parent, the action's AuthorizationScopeId is matched against the scope's
			// AuthorizationScopeId, and the loaded scope goes into the AuthorizationScope property
			// named by the relation string.
			return this.LoadParentsAsync(items, "AuthorizationScope", o => o.AuthorizationScope, o => o.AuthorizationScopeId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeManager, AuthorizationScopeField.AuthorizationScopeId, o => o.AuthorizationScopeId, refresh, raisePropertyChanged, criteria, strategyContext);
		}

		/// <summary>
		/// Loads the claims of the item, or of the items.
		/// </summary>
		public Task LoadAuthorizationScopeResourceActionClaimsAsync(IAuthorizationScopeResourceAction item, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopeResourceActionClaimsAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopeResourceActionClaimsAsync(IEnumerable<IAuthorizationScopeResourceAction> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation> criteria, string strategyContext)
		{
			// For the children, the claim field AuthorizationScopeResourceActionId is matched
			// against the action's id, and the claims fill the
			// AuthorizationScopeResourceActionClaims collection.
			return this.LoadChildrenAsync(items, "AuthorizationScopeResourceActionClaims", o => o.AuthorizationScopeResourceActionClaims, o => o.AuthorizationScopeResourceActionId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeResourceActionClaimManager, AuthorizationScopeResourceActionClaimField.AuthorizationScopeResourceActionId, o => o.AuthorizationScopeResourceActionId, refresh, raisePropertyChanged, criteria, strategyContext);
		}

		#endregion
		#region Protected Members

		protected override IDataPortalManager<IAuthorizationScopeResourceAction, AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> GetManager(IDataPortal dataPortal)
		{
			// The portal passed in decides which manager runs the operation, so the same class
			// works against any IDataPortal it is given.
			return dataPortal.AuthorizationScopeResourceActionManager;
		}
		protected override Data.EntityManagerBase<IAuthorizationScopeResourceAction, IAuthorizationScopeResourceAction, IEnumerable<IAuthorizationScopeResourceAction>, AuthorizationScopeResourceActionField> GetEntityManager(Data.Model.GenericEntityFacade entityFacade)
		{
			// Returns the facade's resource action entity manager, typed by the interface rather
			// than by TEntity.
			return entityFacade.AuthorizationScopeResourceActionManager;
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeResourceActionManager class.
		/// </summary>
		/// <param name="dataPortal">The data portal of the manager.</param>
		/// <param name="runLocal">true to run every operation on the local portal.</param>
		public AuthorizationScopeResourceActionManager(DataPortalBase dataPortal, bool runLocal)
			: base("AuthorizationScopeResourceAction", dataPortal, runLocal)
		{
		}

		#endregion
	}
}
