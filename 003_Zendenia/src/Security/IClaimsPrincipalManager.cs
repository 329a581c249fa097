using System.Collections.Generic;
using System.Security.Principal;

namespace Zendenia.Security
{
	/// <summary>
	/// Reads and changes the claims of an identity, whatever kind of identity holds them.
	/// </summary>
	public interface IClaimsPrincipalManager
	{
		#region Public Methods

		void AddClaim(IIdentity identity, Claim claim);
		void AddClaims(IIdentity identity, IEnumerable<Claim> claims);
		void ClearClaims(IIdentity identity);
		Claim FindClaim(IIdentity identity, string claimType);
		ClaimCollection FindClaims(IIdentity identity, string claimType);
		bool HasClaim(IIdentity identity, string claimType, string value);
		bool RemoveClaim(IIdentity identity, Claim claim);
		void RemoveClaims(IIdentity identity, IEnumerable<Claim> claims);

		#endregion
	}
}
