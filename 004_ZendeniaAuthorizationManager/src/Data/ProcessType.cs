namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// The available process options.
	/// </summary>
	public enum ProcessType
	{
		/// <summary>
		/// The server process.
		/// </summary>
		Server = 0,

		/// <summary>
		/// The client process.
		/// </summary>
		Client = 1,

		/// <summary>
		/// The worker process.
		/// </summary>
		Worker = 2
	}
}
