namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// The access a resource action or a resource item grants. Claims narrow the enumerated levels
	/// of an action and the editable levels of an item.
	/// </summary>
	public enum ResourceAccessLevel
	{
		Default = 0,
		None = 1,
		Disabled = 2,
		Query = 3,
		Editable = 4,
		VisibleEditable = 5,
		IncludeEnumerated = 6,
		ExcludeEnumerated = 7
	}
}
