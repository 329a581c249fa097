namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a resource item claim that criteria can refer to.
	/// </summary>
	public enum AuthorizationScopeResourceItemClaimField
	{
		AuthorizationScopeResourceItemClaimId,
		AuthorizationScopeResourceItemId,
		ClaimType,
		ComparisonOperator,
		IsEnabled,
		Value
	}
}
