namespace Zendenia.UI
{
	/// <summary>
	/// Defines application statuses.
	/// </summary>
	public enum ApplicationStatus
	{
		NotInitialized = 0,
		Initializing,
		Starting,
		Started,
		Closing,
	}
}
