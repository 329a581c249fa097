namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a scope export that criteria can refer to.
	/// </summary>
	public enum AuthorizationScopeExportField
	{
		AuthorizationScopeExportId,
		AuthorizationScopeId,
		CreateMissingFile,
		FilePath,
		IncludeResourceItems,
		IncludeUserItems,
		IsEnabled,
		XmlNode
	}
}
