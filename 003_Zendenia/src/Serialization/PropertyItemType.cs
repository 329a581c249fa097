namespace Zendenia.Serialization
{
	/// <summary>
	/// How a property rule treats its property.
	/// </summary>
	public enum PropertyItemType
	{
		Default,
		Exclude,
		ExcludeAllExceptThis
	}
}
