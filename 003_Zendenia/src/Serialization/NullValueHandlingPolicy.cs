namespace Zendenia.Serialization
{
	/// <summary>
	/// Whether a property with a null value is written.
	/// </summary>
	public enum NullValueHandlingPolicy
	{
		Include,
		Ignore
	}
}
