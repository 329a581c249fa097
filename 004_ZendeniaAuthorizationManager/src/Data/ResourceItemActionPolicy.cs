namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// How a request on a resource item is decided when no resource item of the scope with the
	/// requested resource item id names its action.
	/// </summary>
	public enum ResourceItemActionPolicy
	{
		/// <summary>
		/// The resource actions that are valid for resource action items decide, else the scope's
		/// default resource item access level.
		/// </summary>
		MatchResourceId = 0,

		/// <summary>
		/// Access is denied.
		/// </summary>
		Deny = 1
	}
}
