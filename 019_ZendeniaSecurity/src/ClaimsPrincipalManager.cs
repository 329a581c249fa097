using System.Linq;

namespace Zendenia.Security
{
	/// <summary>
	/// A class for managing claims.
	/// </summary>
	public class ClaimsPrincipalManager : IClaimsPrincipalManager
	{
		#region Public Methods

		/// <summary>
		/// Adds a claim to the specified identity.
		/// </summary>
		/// <param name="identity">The identity to which the claim is added.</param>
		/// <param name="claim">The claim to be added.</param>
		public void AddClaim(System.Security.Principal.IIdentity identity, Claim claim)
		{
			if (identity == null)
				return;
			if (claim == null)
				return;

			// ClaimsIdentity is checked first, so an identity that is both a ClaimsIdentity and an
			// IClaimProvider is always handled through ClaimsIdentity. Identities of neither kind
			// are ignored without an error.
			var claimsIdentity = identity as System.Security.Claims.ClaimsIdentity;
			if (claimsIdentity != null)
			{
				var item = Convert(claim);
				claimsIdentity.AddClaim(item);
				return;
			}

			var claimProvider = identity as IClaimProvider;
			if (claimProvider != null)
				claimProvider.AddClaim(claim);
		}

		/// <summary>
		/// Adds a list of claims to the specified identity.
		/// </summary>
		/// <param name="identity">The identity to which the claims are added.</param>
		/// <param name="claims">The list of claims to be added.</param>
		public void AddClaims(System.Security.Principal.IIdentity identity, System.Collections.Generic.IEnumerable<Claim> claims)
		{
			if (identity == null)
				return;
			if (claims == null)
				return;

			var claimsIdentity = identity as System.Security.Claims.ClaimsIdentity;
			if (claimsIdentity != null)
			{
				foreach (var claim in claims)
				{
					// A null element becomes a null system claim, and ClaimsIdentity.AddClaim
					// rejects it, so one null aborts the loop and leaves the earlier claims
					// already added.
					var item = Convert(claim);
					claimsIdentity.AddClaim(item);
				}
				return;
			}

			var claimProvider = identity as IClaimProvider;
			if (claimProvider != null)
				claimProvider.AddClaims(claims);
		}

		/// <summary>
		/// Clears all claims.
		/// </summary>
		/// <param name="identity">The identity with the claims.</param>
		public void ClearClaims(System.Security.Principal.IIdentity identity)
		{
			if (identity == null)
				return;

			var claimsIdentity = identity as System.Security.Claims.ClaimsIdentity;
			if (claimsIdentity != null)
			{
				// The claims are copied to a list first because removing claims while enumerating
				// the live Claims sequence would change the collection under the loop.
				foreach (var item in claimsIdentity.Claims.ToList())
				{
					// TryRemoveClaim returns false rather than throwing when a claim cannot be
					// removed, so clearing skips such claims and keeps going.
					claimsIdentity.TryRemoveClaim(item);
				}
				return;
			}

			var claimProvider = identity as IClaimProvider;
			if (claimProvider != null)
				claimProvider.ClearClaims();
		}

		/// <summary>
		/// Finds the first instance a claim with the specified type.
		/// </summary>
		/// <param name="identity">The identity with the claims.</param>
		/// <param name="claimType">The type of the claim to find.</param>
		/// <returns>The claim.</returns>
		public Claim FindClaim(System.Security.Principal.IIdentity identity, string claimType)
		{
			if (identity == null)
				return null;
			if (string.IsNullOrWhiteSpace(claimType))
				return null;

			var claimsIdentity = identity as System.Security.Claims.ClaimsIdentity;
			if (claimsIdentity != null)
			{
				System.Security.Claims.Claim item;

				// This test is always true here, because blank types already returned null above;
				// the FirstOrDefault branch is never reached.
				if (!string.IsNullOrWhiteSpace(claimType))
					item = claimsIdentity.FindFirst(claimType);
				else
					item = claimsIdentity.Claims.FirstOrDefault();
				if (item == null)
					return null;

				return Convert(item);
			}

			var claimProvider = identity as IClaimProvider;
			if (claimProvider != null)
				return claimProvider.FindClaim(claimType);

			return null;
		}

		/// <summary>
		/// Finds all instances of a claim with the specified type.
		/// </summary>
		/// <param name="identity">The identity with the claims.</param>
		/// <param name="claimType">The type of the claim to find. The default is all.</param>
		/// <returns>The list of claims.</returns>
		public ClaimCollection FindClaims(System.Security.Principal.IIdentity identity, string claimType)
		{
			if (identity == null)
				return null;

			var result = new ClaimCollection();
			var claimsIdentity = identity as System.Security.Claims.ClaimsIdentity;
			if (claimsIdentity != null)
			{
				System.Collections.Generic.IEnumerable<System.Security.Claims.Claim> items;

				// A null or blank claimType returns every claim on the identity.
				if (!string.IsNullOrWhiteSpace(claimType))
					items = claimsIdentity.FindAll(claimType);
				else
					items = claimsIdentity.Claims;
				foreach (var item in items)
				{
					result.Add(item.Type, item.Value, item.ValueType);
				}
				return result;
			}

			var claimProvider = identity as IClaimProvider;
			if (claimProvider != null)
				return claimProvider.FindClaims(claimType);

			// An identity that is neither a ClaimsIdentity nor an IClaimProvider yields an empty
			// collection, while a null identity yields null.
			return result;
		}

		/// <summary>
		/// Determines if a claim with the specified type and value exist.
		/// </summary>
		/// <param name="identity">The identity with the claims.</param>
		/// <param name="claimType">The type of the claim to find.</param>
		/// <param name="value">The value of the claim to find.</param>
		/// <returns>True if the claim exist, otherwise false.</returns>
		public bool HasClaim(System.Security.Principal.IIdentity identity, string claimType, string value)
		{
			if (identity == null)
				return false;

			var claimsIdentity = identity as System.Security.Claims.ClaimsIdentity;
			if (claimsIdentity != null)
				return claimsIdentity.HasClaim(claimType, value);

			var claimProvider = identity as IClaimProvider;
			if (claimProvider != null)
				return claimProvider.HasClaim(claimType, value);

			return false;
		}

		/// <summary>
		/// Removes a claim with the specified claim type and value.
		/// </summary>
		/// <param name="identity">The identity with the claims.</param>
		/// <param name="claim">The claim to remove.</param>
		/// <returns>True if the claim was removed, otherwise false.</returns>
		public bool RemoveClaim(System.Security.Principal.IIdentity identity, Claim claim)
		{
			if (identity == null)
				return false;
			if (claim == null)
				return false;
			if (string.IsNullOrWhiteSpace(claim.ClaimType))
				return false;

			var claimsIdentity = identity as System.Security.Claims.ClaimsIdentity;
			if (claimsIdentity != null)
			{
				// The first claim of the type whose value matches is removed. Type and value
				// compare ignoring case.
				var item = FindFirst(claimsIdentity, claim);
				if (item != null)
				{
					return claimsIdentity.TryRemoveClaim(item);
				}
				return false;
			}

			var claimProvider = identity as IClaimProvider;
			if (claimProvider != null)
				return claimProvider.RemoveClaim(claim);

			return false;
		}

		/// <summary>
		/// Removes the specified claims.
		/// </summary>
		/// <param name="identity">The identity with the claims.</param>
		/// <param name="claims">The claims to remove.</param>
		public void RemoveClaims(System.Security.Principal.IIdentity identity, System.Collections.Generic.IEnumerable<Claim> claims)
		{
			if (identity == null)
				return;
			if (claims == null)
				return;

			var claimsIdentity = identity as System.Security.Claims.ClaimsIdentity;
			if (claimsIdentity != null)
			{
				foreach (var claim in claims)
				{
					// The lookup is the one of RemoveClaim. A null element in claims throws here
					// because of the member access.
					var item = FindFirst(claimsIdentity, claim);
					if (item != null)
					{
						// The result is ignored, so claims that are not found or cannot be removed
						// are skipped silently.
						claimsIdentity.TryRemoveClaim(item);
					}
				}
				return;
			}

			var claimProvider = identity as IClaimProvider;
			if (claimProvider != null)
				claimProvider.RemoveClaims(claims);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return "ClaimManager - ClaimsIdentity and IClaimProvider";
		}

		#endregion

		#region Private Methods

		private static System.Security.Claims.Claim Convert(Claim item)
		{
			if (item == null)
				return null;

			// Each call copies the type, value and value type into a new framework claim; the
			// issuer is not carried over.
			return new System.Security.Claims.Claim(item.ClaimType, item.Value, item.ValueType);
		}
		private static System.Security.Claims.Claim FindFirst(System.Security.Claims.ClaimsIdentity identity, Claim claim)
		{
			return identity.FindFirst(o => string.Equals(o.Type, claim.ClaimType, System.StringComparison.OrdinalIgnoreCase)
				&& Zendenia.Serialization.StringExtension.Equals(o.Value, claim.Value, true, System.StringComparison.OrdinalIgnoreCase));
		}
		private static Claim Convert(System.Security.Claims.Claim item)
		{
			if (item == null)
				return null;

			return new Claim
			{
				ClaimType = item.Type,
				Value = item.Value,
				ValueType = item.ValueType,
			};
		}

		#endregion
	}
}
