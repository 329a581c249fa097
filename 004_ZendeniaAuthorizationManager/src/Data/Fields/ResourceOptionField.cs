namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a resource option that criteria can refer to.
	/// </summary>
	public enum ResourceOptionField
	{
		Name
	}
}
