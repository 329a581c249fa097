namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// How a principal that is not an active user of the scope is authorized.
	/// </summary>
	public enum MissingUserPolicy
	{
		/// <summary>
		/// The principal is authorized with its own claims alone, unless the scope requires an
		/// active user.
		/// </summary>
		Default = 0
	}
}
