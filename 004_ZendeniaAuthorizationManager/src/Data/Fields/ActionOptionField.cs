namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of an action option that criteria can refer to.
	/// </summary>
	public enum ActionOptionField
	{
		Name
	}
}
