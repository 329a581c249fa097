namespace Zendenia.UI.Navigation
{
	/// <summary>
	/// Defines the navigation actions.
	/// </summary>
	public enum NavigationAction
	{
		/// <summary>
		/// Nothing happened.
		/// </summary>
		None = 0,
		/// <summary>
		/// Went to previous position.
		/// </summary>
		GoBack,
		/// <summary>
		/// Went to next position.
		/// </summary>
		GoForward,
		/// <summary>
		/// Went to a specific position.
		/// </summary>
		GoToPosition,
		/// <summary>
		/// Pressed refresh button.
		/// </summary>
		Refresh,
	}
}
