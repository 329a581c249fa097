using Zendenia.Security;

namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// Fills the lists of claim types that the client offers: the claims that resource actions
	/// and resource items can ask of a principal, and the claims a scope can give its users.
	/// </summary>
	public static class ClaimManager
	{
		#region Public Static Methods

		/// <summary>
		/// Fills the list with the claims that resource actions and resource items can ask for.
		/// </summary>
		public static void Initialize(ClaimCollection validClaims)
		{
			validClaims.Clear();
			validClaims.Add("sub", null);
			validClaims.Add("name", null);
			validClaims.Add("email", null);
			validClaims.Add("role", null);
			validClaims.Add("client_id", null);
			validClaims.Add("amr", null);
		}
		/// <summary>
		/// Fills the list with the claims that a scope can give its users.
		/// </summary>
		public static void InitializeUserClaims(ClaimCollection validUserClaims)
		{
			validUserClaims.Clear();
			validUserClaims.Add("role", null);
		}

		#endregion
	}
}
