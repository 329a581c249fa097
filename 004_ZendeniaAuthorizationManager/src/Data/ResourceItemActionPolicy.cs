namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// How the actions of a resource item are validated.
	/// </summary>
	public enum ResourceItemActionPolicy
	{
		/// <summary>
		/// The actions of the resource items with the requested resource item id apply.
		/// </summary>
		MatchResourceId = 0,

		/// <summary>
		/// Access is denied.
		/// </summary>
		Deny = 1
	}
}
