namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a resource action claim that criteria can refer to.
	/// </summary>
	public enum AuthorizationScopeResourceActionClaimField
	{
		AuthorizationScopeResourceActionClaimId,
		AuthorizationScopeResourceActionId,
		ClaimType,
		ComparisonOperator,
		IsEnabled,
		Value
	}
}
