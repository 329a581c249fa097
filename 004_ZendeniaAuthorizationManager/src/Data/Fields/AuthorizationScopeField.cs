namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of an authorization scope that criteria can refer to.
	/// </summary>
	public enum AuthorizationScopeField
	{
		AuthorizationScopeId,
		DefaultResourceActionAccessLevel,
		DefaultResourceItemAccessLevel,
		DefaultUserContext,
		IsEnabled,
		MissingUserPolicyId,
		Name,
		RequireActiveUser,
		ResourceItemPolicyId,
		ServerConnectionId
	}
}
