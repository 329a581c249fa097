/*
 * Names the relation paths that can be loaded from a resource item, ordered by path length.
 */
namespace Zendenia.AuthorizationManager.Data.Relations
{
	/// <summary>
	/// Relation paths from a resource item; each name extends a shorter one by one step.
	/// </summary>
	public enum AuthorizationScopeResourceItemRelation
	{
		AuthorizationScope,
		AuthorizationScopeResourceItemClaims,
		AuthorizationScopeAuthorizationScopeExports,
		AuthorizationScopeAuthorizationScopeResourceActions,
		AuthorizationScopeAuthorizationScopeResourceItems,
		AuthorizationScopeAuthorizationScopeUsers,
		AuthorizationScopeResourceItemClaimsAuthorizationScopeResourceItem,
		AuthorizationScopeAuthorizationScopeExportsAuthorizationScope,
		AuthorizationScopeAuthorizationScopeResourceActionsAuthorizationScope,
		AuthorizationScopeAuthorizationScopeResourceActionsAuthorizationScopeResourceActionClaims,
		AuthorizationScopeAuthorizationScopeUsersAuthorizationScope,
		/// <summary>
		/// The longest path goes from the item to its scope, on to the scope's resource actions and
		/// their claims, and from each claim back to its action.
		/// </summary>
		AuthorizationScopeAuthorizationScopeResourceActionsAuthorizationScopeResourceActionClaimsAuthorizationScopeResourceAction
	}
}
