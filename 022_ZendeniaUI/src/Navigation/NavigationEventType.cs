namespace Zendenia.UI.Navigation
{
	/// <summary>
	/// Definies the type of event for a navigation service.
	/// </summary>
	public enum NavigationEventType
	{
		/// <summary>
		/// Navigated to a location.
		/// </summary>
		Navigated = 0,
		/// <summary>
		/// Added a history item.
		/// </summary>
		AddedHistoryItem,
		/// <summary>
		/// Removed a history item.
		/// </summary>
		RemovedHistoryItem,
	}
}
