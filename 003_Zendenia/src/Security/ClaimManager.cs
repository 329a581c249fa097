/*
 * Reads and changes an identity's claims by passing each call to the IClaimsPrincipalManager held
 * in a settable property, which must be assigned before any method is used. The value helpers
 * build on FindClaim and return a claim's Value, or null when no claim is found. MergeClaim and
 * the type-based RemoveClaims first look claims up, then add, update or remove them through the
 * same manager.
 */
using System.Collections.Generic;
using System.Security.Principal;

namespace Zendenia.Security
{
	public class ClaimManager
	{
		#region Constructors

		public ClaimManager(IClaimsPrincipalManager claimsPrincipalManager)
		{
			this.ClaimsPrincipalManager = claimsPrincipalManager;
		}

		#endregion

		#region Properties

		public IClaimsPrincipalManager ClaimsPrincipalManager { get; set; }

		#endregion

		#region Methods (public)

		public void AddClaim(IIdentity identity, Claim item)
		{
			this.ClaimsPrincipalManager.AddClaim(identity, item);
		}

		public void AddClaims(IIdentity identity, IEnumerable<Claim> items)
		{ 
			this.ClaimsPrincipalManager.AddClaims(identity, items); 
		}

		public void ClearClaims(IIdentity identity)
		{
			this.ClaimsPrincipalManager.ClearClaims(identity);
		}

		public Claim FindClaim(IIdentity identity, string claimType)
		{
			return this.ClaimsPrincipalManager.FindClaim(identity, claimType);
		}

		public ClaimCollection FindClaims(IIdentity identity)
		{
			return this.FindClaims(identity, null);
		}

		public ClaimCollection FindClaims(IIdentity identity, string claimType)
		{
			return this.ClaimsPrincipalManager.FindClaims(identity, claimType);
		}

		public string FindClaimValue(IIdentity identity, string claimType)
		{
			var claim = this.FindClaim(identity, claimType);
			if (claim == null)
				return null;
			return claim.Value; 
		}

		/// <summary>
		/// Claim types are tried in the given order, and the first type that yields a claim
		/// supplies the value. A null list, or no match for any type, gives null. For example, with
		/// no "name" claim but a schema name claim present, FindName returns the schema claim's
		/// value.
		/// </summary>
		public string FindClaimValue(IIdentity identity, IEnumerable<string> claimTypes)
		{ 
			if (claimTypes == null)
				return null;
			foreach (var claimType in claimTypes)
			{
				var claim = this.FindClaim(identity, claimType);
				if (claim != null)
					return claim.Value;
			}
			return null; 
		}

		public string FindName(IIdentity identity)
		{
			return this.FindClaimValue(identity, new string[]
			{
				"name",
				"http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name",
			});
		}

		public string FindClientId(IIdentity identity)
		{
			return this.FindClaimValue(identity, "client_id");
		}

		public string FindSubjectId(IIdentity identity)
		{
			return this.FindClaimValue(identity, "sub");
		}

		public bool HasClaim(IIdentity identity, string claimType, string value)
		{
			return this.ClaimsPrincipalManager.HasClaim(identity, claimType, value);
		}

		/// <summary>
		/// A non-null value overwrites the found claim's Value in place, or adds a new claim when
		/// none is found, and that claim is returned. A null value returns null. If a claim was
		/// found, only its Value is cleared, and the claim itself is not removed.
		/// </summary>
		public Claim MergeClaim(IIdentity identity, string claimType, string value)
		{
			var claim = this.FindClaim(identity, claimType);
			if (value != null)
			{
				if (claim != null)
				{
					claim.Value = value;
				}
				else
				{
					claim = new Claim()
					{
						ClaimType = claimType,
						Value = value,
					};
					this.AddClaim(identity, claim);
				}
				return claim;
			}
			else if (claim != null)
				claim.Value = null;
			return null;
		}

		public bool RemoveClaim(IIdentity identity, Claim item)
		{
			return this.ClaimsPrincipalManager.RemoveClaim(identity, item);
		}

		public void RemoveClaims(IIdentity identity, IEnumerable<Claim> items)
		{ 
			this.ClaimsPrincipalManager.RemoveClaims(identity, items); 
		}

		/// <summary>
		/// Each type's matches are looked up and handed on for removal. A null list does nothing.
		/// </summary>
		public void RemoveClaims(IIdentity identity, IEnumerable<string> claimTypes)
		{
			if (claimTypes == null)
				return;
			foreach (var claimType in claimTypes)
			{
				var claims = this.FindClaims(identity, claimType);
				this.RemoveClaims(identity, claims);
			}
		}

		public override string ToString()
		{
			return "ClaimManager - Zendenia.Security.IClaimsPrincipalManager";
		}

		#endregion
	}
}
