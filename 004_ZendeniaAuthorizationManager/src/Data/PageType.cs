namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// The available start pages. Zero, the value of a configuration that names none, opens the
	/// dashboard.
	/// </summary>
	public enum PageType
	{
		/// <summary>
		/// The documentation page.
		/// </summary>
		Documentation = 1,

		/// <summary>
		/// The authorization scopes page.
		/// </summary>
		Security = 2,

		/// <summary>
		/// The servers page.
		/// </summary>
		System = 3,

		/// <summary>
		/// The resource items page.
		/// </summary>
		TransferObject = 4
	}
}
