/*
 * Declares how an identity edits and queries its own claims: adding one or many, clearing, finding
 * by type, testing a type and value pair, and removing.
 */
using System.Collections.Generic;

namespace Zendenia.Security
{
	/// <summary>
	/// An identity that keeps its own claims.
	/// </summary>
	public interface IClaimProvider
	{
		#region Public Methods

		void AddClaim(Claim claim);
		void AddClaims(IEnumerable<Claim> claims);
		void ClearClaims();
		Claim FindClaim(string claimType);
		ClaimCollection FindClaims(string claimType);
		bool HasClaim(string claimType, string value);
		bool RemoveClaim(Claim claim);
		void RemoveClaims(IEnumerable<Claim> claims);

		#endregion
	}
}
