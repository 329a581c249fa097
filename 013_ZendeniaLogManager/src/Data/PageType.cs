namespace Zendenia.LogManager.Data
{
	/// <summary>
	/// The available page options.
	/// </summary>
	public enum PageType
	{
		/// <summary>
		/// The log scopes page.
		/// </summary>
		LogScopes = 0,

		/// <summary>
		/// The servers page.
		/// </summary>
		Servers = 1,

		/// <summary>
		/// The manual page.
		/// </summary>
		Manual = 2
	}
}
