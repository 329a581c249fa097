namespace Zendenia.SystemEnvironment
{
	/// <summary>
	/// Specifies the size of the window of a launched application.
	/// </summary>
	public enum ViewSizePreference
	{
		/// <summary>
		/// The application's normal window; the zero value, so options left unset give it.
		/// </summary>
		Default,
		PreferMaximized,
		PreferMinimized,
		/// <summary>
		/// No window is shown.
		/// </summary>
		PreferNone
	}
}
