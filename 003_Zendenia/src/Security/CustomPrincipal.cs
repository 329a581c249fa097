/*
 * Wraps a CustomIdentity as an IPrincipal and answers role checks from the identity's "role"
 * claims.
 */
using System.Security.Principal;

namespace Zendenia.Security
{
	public class CustomPrincipal : IPrincipal
	{
		#region Properties

		public CustomIdentity Identity { get; set; }

		#endregion

		#region Methods

		public bool IsInRole(string role)
		{
			// A role is a claim of type "role" whose value equals role, so Identity must be set
			// before this is called.
			return this.Identity.HasClaim("role", role);
		}

		#endregion

		#region IPrincipal Implementation

		/// <summary>
		/// The explicit implementation lets the public property keep its CustomIdentity type while
		/// still satisfying IPrincipal.
		/// </summary>
		IIdentity IPrincipal.Identity => this.Identity;

		#endregion

		#region Constructors

		public CustomPrincipal(CustomIdentity item)
		{
			this.Identity = item;
		}

		public static CustomPrincipal NewUnauthenticatedPrincipal()
		{
			return new CustomPrincipal(new CustomIdentity()
			{
				IsAuthenticated = false
			});
		}

		#endregion
	}
}
