namespace Zendenia.Security
{
	/// <summary>
	/// How deep resource items are matched: the resource only, also the action, or also the
	/// sub-action.
	/// </summary>
	public enum ResourceItemValidateLevel
	{
		Resource,
		Action,
		SubAction
	}
}
