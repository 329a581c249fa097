/*
 * Defines the portal-side managers, one per authorization scope entity, each typed by the entity
 * interface, its field enum and its relation enum.
 */
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.AuthorizationManager.Model.DataPortalManagers;

namespace Zendenia.AuthorizationManager.Model
{
	/// <summary>
	/// Exposes the portal-side managers of the scope entities.
	/// </summary>
	public interface IDataPortal
	{
		/// <summary>
		/// GetManager in the data portal managers picks one of these properties, so a new entity
		/// needs a member here as well as in every portal that implements this interface.
		/// </summary>
		IDataPortalManager<IAuthorizationScope, AuthorizationScopeField, AuthorizationScopeRelation> AuthorizationScopeManager { get; }
		IDataPortalManager<IAuthorizationScopeExport, AuthorizationScopeExportField, AuthorizationScopeExportRelation> AuthorizationScopeExportManager { get; }
		IDataPortalManager<IAuthorizationScopeResourceAction, AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> AuthorizationScopeResourceActionManager { get; }
		IDataPortalManager<IAuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation> AuthorizationScopeResourceActionClaimManager { get; }
		IDataPortalManager<IAuthorizationScopeResourceItem, AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> AuthorizationScopeResourceItemManager { get; }
		IDataPortalManager<IAuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation> AuthorizationScopeResourceItemClaimManager { get; }
		IDataPortalManager<IAuthorizationScopeUser, AuthorizationScopeUserField, AuthorizationScopeUserRelation> AuthorizationScopeUserManager { get; }
	}
}
