namespace Zendenia.Security
{
	/// <summary>
	/// How a provider reads its resource list: Exclude denies the listed items, Include allows
	/// only the listed items.
	/// </summary>
	public enum ResourceItemListPolicy
	{
		Exclude,
		Include
	}
}
