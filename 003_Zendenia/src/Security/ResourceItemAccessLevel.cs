namespace Zendenia.Security
{
	/// <summary>
	/// The access a principal has to a resource item. Unspecified is the zero value: an item
	/// whose level was never set, read as the caller's unknown level.
	/// </summary>
	public enum ResourceItemAccessLevel
	{
		Unspecified,
		None,
		Protected,
		Public,
		RequestAccess,
		Unknown
	}
}
