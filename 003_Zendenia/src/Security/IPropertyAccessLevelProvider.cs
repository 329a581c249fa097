namespace Zendenia.Security
{
	/// <summary>
	/// Marks the object whose access levels an <see cref="IPropertyAccessLevelEvaluator"/> reads.
	/// </summary>
	public interface IPropertyAccessLevelProvider
	{
	}
}
