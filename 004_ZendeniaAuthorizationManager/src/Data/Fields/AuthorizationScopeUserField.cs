namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a scope user that criteria can refer to.
	/// </summary>
	public enum AuthorizationScopeUserField
	{
		AccessTime,
		AuthorizationScopeId,
		CreatedTime,
		IsActive,
		UpdatedTime,
		UserClaims,
		UserContext,
		UserId
	}
}
