namespace Zendenia.AuthorizationManager.Data.Relations
{
	/// <summary>
	/// Relation paths from an authorization scope; each name extends a shorter one by one step.
	/// </summary>
	public enum AuthorizationScopeRelation
	{
		AuthorizationScopeExports,
		AuthorizationScopeResourceActions,
		AuthorizationScopeResourceItems,
		AuthorizationScopeUsers,
		AuthorizationScopeExportsAuthorizationScope,
		AuthorizationScopeResourceActionsAuthorizationScope,
		AuthorizationScopeResourceActionsAuthorizationScopeResourceActionClaims,
		AuthorizationScopeResourceItemsAuthorizationScope,
		AuthorizationScopeResourceItemsAuthorizationScopeResourceItemClaims,
		AuthorizationScopeUsersAuthorizationScope,
		AuthorizationScopeResourceActionsAuthorizationScopeResourceActionClaimsAuthorizationScopeResourceAction,
		AuthorizationScopeResourceItemsAuthorizationScopeResourceItemClaimsAuthorizationScopeResourceItem
	}
}
