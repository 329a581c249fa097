namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a resource action that criteria can refer to.
	/// </summary>
	public enum AuthorizationScopeResourceActionField
	{
		AccessLevel,
		Actions,
		AuthorizationScopeId,
		AuthorizationScopeResourceActionId,
		IsEnabled,
		Resources,
		SubActions,
		ValidForResourceActionItems
	}
}
