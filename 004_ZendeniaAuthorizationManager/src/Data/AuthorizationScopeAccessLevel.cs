namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// The access a scope grants to resource actions or resource items that no rule of the scope
	/// names, or whose rule has the access level Default.
	/// </summary>
	public enum AuthorizationScopeAccessLevel
	{
		/// <summary>
		/// Access is denied.
		/// </summary>
		Deny = 0,

		/// <summary>
		/// Full access is granted.
		/// </summary>
		Admin = 1
	}
}
