namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a resource item that criteria can refer to.
	/// </summary>
	public enum AuthorizationScopeResourceItemField
	{
		AccessLevel,
		Actions,
		AuthorizationScopeId,
		AuthorizationScopeResourceItemId,
		IsEnabled,
		Resource,
		ResourceItemId,
		SubActions
	}
}
