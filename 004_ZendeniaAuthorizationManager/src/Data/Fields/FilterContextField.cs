namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a filter context that criteria can refer to.
	/// </summary>
	public enum FilterContextField
	{
		AuthorizationScopeId,
		FilterContextId
	}
}
