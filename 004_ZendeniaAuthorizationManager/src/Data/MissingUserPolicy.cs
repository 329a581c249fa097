namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// How a user that the scope does not list is validated against the user store.
	/// </summary>
	public enum MissingUserPolicy
	{
		/// <summary>
		/// The default policy.
		/// </summary>
		Default = 0
	}
}
