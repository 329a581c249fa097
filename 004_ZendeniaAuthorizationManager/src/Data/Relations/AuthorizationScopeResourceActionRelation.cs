/*
 * Names the relation paths that can be loaded from a resource action, ordered by path length.
 */
namespace Zendenia.AuthorizationManager.Data.Relations
{
	/// <summary>
	/// Relation paths from a resource action; each name extends a shorter one by one step.
	/// </summary>
	public enum AuthorizationScopeResourceActionRelation
	{
		AuthorizationScope,
		AuthorizationScopeResourceActionClaims,
		AuthorizationScopeAuthorizationScopeExports,
		AuthorizationScopeAuthorizationScopeResourceActions,
		AuthorizationScopeAuthorizationScopeResourceItems,
		AuthorizationScopeAuthorizationScopeUsers,
		/// <summary>
		/// A member's name joins its steps, so this path goes from the action to its claims and
		/// from each claim back to its action.
		/// </summary>
		AuthorizationScopeResourceActionClaimsAuthorizationScopeResourceAction,
		AuthorizationScopeAuthorizationScopeExportsAuthorizationScope,
		AuthorizationScopeAuthorizationScopeResourceItemsAuthorizationScope,
		AuthorizationScopeAuthorizationScopeResourceItemsAuthorizationScopeResourceItemClaims,
		AuthorizationScopeAuthorizationScopeUsersAuthorizationScope,
		AuthorizationScopeAuthorizationScopeResourceItemsAuthorizationScopeResourceItemClaimsAuthorizationScopeResourceItem
	}
}
