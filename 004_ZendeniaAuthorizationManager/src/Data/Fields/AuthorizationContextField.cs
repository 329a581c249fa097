namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of an authorization context that criteria can refer to.
	/// </summary>
	public enum AuthorizationContextField
	{
		Action,
		AuthorizationContextId,
		ClaimType,
		ClaimValue,
		Resource,
		ResourceItemId,
		SubAction,
		UserName
	}
}
