namespace Zendenia.Serialization
{
	/// <summary>
	/// Layout of the serialized text.
	/// </summary>
	public enum Formatting
	{
		None,
		Indented
	}
}
