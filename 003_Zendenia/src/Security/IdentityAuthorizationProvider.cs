/*
 * Resources default to protected access, described as "Authenticated", and a protected check
 * passes only for a non-null principal whose identity reports being authenticated.
 */
using System.Security.Principal;

namespace Zendenia.Security;

public class IdentityAuthorizationProvider : PublicAuthorizationProvider
{
#region Methods

	public override string ToString() => "AuthorizationProvider - Identity";

#endregion

#region Privates

	protected override ResourceItemAccessLevel DefaultResourceItemAccessLevel => ResourceItemAccessLevel.Protected;

	protected override string DefaultResourceItemDescription => "Authenticated";

	protected override bool AuthorizeProtected(IPrincipal principal)
	{
		if (principal == null)
			return false;
		// A null Identity counts as unauthenticated.
		if (principal.Identity?.IsAuthenticated != true)
			return false;
		return true;
	}

#endregion
}
