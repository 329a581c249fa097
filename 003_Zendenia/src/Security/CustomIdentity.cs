/*
 * Holds a name, an authentication flag and the claims of one identity, and passes every claim
 * operation to a ClaimCollection that is created on first use. AuthenticationType is fixed, while
 * Name and IsAuthenticated can be set freely.
 */
using System.Collections.Generic;
using System.Security.Principal;

namespace Zendenia.Security
{
	public class CustomIdentity : IIdentity, IClaimProvider
	{
		#region Fields

		private ClaimCollection _Claims;

		#endregion

		#region Properties

		public string Name { get; set; }
		public bool IsAuthenticated { get; set; }
		public string AuthenticationType => "CustomIdentity";

		/// <summary>
		/// Every claim method goes through this getter rather than the field, so an identity that
		/// never touches claims never creates a collection.
		/// </summary>
		private ClaimCollection Claims
		{
			get
			{
				if(_Claims == null)
					_Claims = new ClaimCollection();
				return _Claims;
			}
		}

		#endregion

		#region Methods

		public void AddClaim(Claim claim)
		{
			this.Claims.Add(claim);
		}

		public void AddClaims(IEnumerable<Claim> claims)
		{
			this.Claims.AddRange(claims);
		}

		public void ClearClaims()
		{
			this.Claims.Clear();
		}

		public Claim FindClaim(string claimType)
		{
			return this.Claims.FindClaim(claimType);
		}

		public ClaimCollection FindClaims(string claimType)
		{
			return this.Claims.FindClaims(claimType);
		}

		public bool HasClaim(string claimType, string value)
		{
			return this.Claims.HasClaim(claimType, value);
		}

		public bool RemoveClaim(Claim claim)
		{
			return this.Claims.RemoveClaim(claim);
		}

		public void RemoveClaims(IEnumerable<Claim> claims)
		{
			this.Claims.RemoveClaims(claims);
		}

		#endregion
	}
}
