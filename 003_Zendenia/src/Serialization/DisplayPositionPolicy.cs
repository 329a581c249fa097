namespace Zendenia.Serialization
{
	/// <summary>
	/// The order in which the properties are written.
	/// </summary>
	public enum DisplayPositionPolicy
	{
		None,
		DisplayPosition,
		DisplayPositionAndName,
		Name
	}
}
