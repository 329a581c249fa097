/*
 * Reads and updates the current principal and its claims, reaching the principal through an
 * IPrincipalProvider and the claims through a ClaimManager. Most members come in pairs: an
 * IPrincipal overload unwraps Identity, and an IIdentity overload checks for null and calls the
 * ClaimManager. The Current* members feed CurrentPrincipal into these same methods, so with no
 * provider they see null and return null, false or an empty string. Name lookup falls back from
 * the identity name to the subject id and then the client id. InitializeCurrentPrincipal either
 * creates a new CustomPrincipal or resets the claims of the existing one.
 */
using System.Collections.Generic;
using System.Security.Principal;

namespace Zendenia.Security
{
	public class PrincipalManager
	{
		#region Fields

		private ClaimManager _ClaimManager;

		#endregion

		#region Properties

		public IPrincipalProvider PrincipalProvider { get; set; }

		public ClaimManager ClaimManager
		{
			get
			{
				if(this._ClaimManager != null)
					return this._ClaimManager;
				// With no explicit manager, the system context is read on every access, so the
				// result follows whatever SystemContext.Current holds at call time.
				return SystemContext.Current.ClaimManager;
			}
			set
			{
				this._ClaimManager = value;
			}
		}

		/// <summary>
		/// Each of these returns an empty string when there is no current principal.
		/// </summary>
		public string CurrentIdentityAuthenticationType => this.GetIdentityAuthenticationType(this.CurrentPrincipal);
		public string CurrentIdentityFullName => this.GetIdentityFullName(this.CurrentPrincipal);
		public string CurrentIdentityName => this.GetIdentityName(this.CurrentPrincipal);

		public bool CurrentIdentityIsAuthenticated
		{
			get
			{
				if (this.PrincipalProvider == null)
					return false;
				// Returns false when no provider is set, and also when the principal or its
				// identity is null.
				return GetIsAuthenticated(this.CurrentPrincipal);
			}
		}

		/// <summary>
		/// Without a provider the getter returns null and the setter drops the value.
		/// </summary>
		public IPrincipal CurrentPrincipal
		{
			get
			{
				if (this.PrincipalProvider == null)
					return null;
				return this.PrincipalProvider.CurrentPrincipal;
			}
			set
			{
				if (this.PrincipalProvider == null)
					return;
				this.PrincipalProvider.CurrentPrincipal = value;
			}
		}

		public string CurrentPrincipalName => this.GetPrincipalName(this.CurrentPrincipal);
		/// <summary>
		/// Prefers the name the ClaimManager finds and falls back to the identity name.
		/// </summary>
		public string CurrentPrincipalNameResolved => this.GetPrincipalNameResolved(this.CurrentPrincipal);

		#endregion

		#region Methods

		public void AddCurrentPrincipalClaim(Claim claim)
		{
			// Every Current* claim method returns null or false, or does nothing, when there is no
			// current principal.
			if (this.CurrentPrincipal == null)
				return;
			this.ClaimManager.AddClaim(this.CurrentPrincipal.Identity, claim);
		}

		public bool CurrentPrincipalHasClaim(string claimType, string value)
		{
			if (this.CurrentPrincipal == null)
				return false;
			return this.ClaimManager.HasClaim(this.CurrentPrincipal.Identity, claimType, value);
		}

		public Claim FindCurrentPrincipalClaim(string claimType)
		{
			if (this.CurrentPrincipal == null)
				return null;
			return this.ClaimManager.FindClaim(this.CurrentPrincipal.Identity, claimType);
		}

		public ClaimCollection FindCurrentPrincipalClaims()
		{
			// Passes a null claim type to the overload below; how ClaimManager.FindClaims treats
			// null decides what comes back.
			return FindCurrentPrincipalClaims(null);
		}

		public ClaimCollection FindCurrentPrincipalClaims(string claimType)
		{
			if (this.CurrentPrincipal == null)
				return null;
			return this.ClaimManager.FindClaims(this.CurrentPrincipal.Identity, claimType);
		}

		public string FindCurrentPrincipalClaimValue(string claimType)
		{
			if (this.CurrentPrincipal == null)
				return null;
			return this.ClaimManager.FindClaimValue(this.CurrentPrincipal.Identity, claimType);
		}

		public string FindCurrentPrincipalClientId()
		{
			if (this.CurrentPrincipal == null)
				return null;
			return this.ClaimManager.FindClientId(this.CurrentPrincipal.Identity);
		}

		public string FindCurrentPrincipalSubjectId()
		{
			if (this.CurrentPrincipal == null)
				return null;
			return this.ClaimManager.FindSubjectId(this.CurrentPrincipal.Identity);
		}

		public void MergeCurrentPrincipalClaim(string claimType, string value)
		{
			if (this.CurrentPrincipal == null)
				return;
			this.ClaimManager.MergeClaim(this.CurrentPrincipal.Identity, claimType, value);
		}

		public Claim FindPrincipalClaim(IPrincipal principal, string claimType)
		{
			// The ?. turns a null principal into a null identity, which the overload below answers
			// with null; the other IPrincipal overloads work the same way.
			return this.FindPrincipalClaim(principal?.Identity, claimType);
		}

		public Claim FindPrincipalClaim(IIdentity identity, string claimType)
		{
			if (identity == null)
				return null;
			return this.ClaimManager.FindClaim(identity, claimType);
		}

		public ClaimCollection FindPrincipalClaims(IPrincipal principal, string claimType)
		{
			return this.FindPrincipalClaims(principal?.Identity, claimType);
		}

		public ClaimCollection FindPrincipalClaims(IIdentity identity, string claimType)
		{
			if (identity == null)
				return null;
			return this.ClaimManager.FindClaims(identity, claimType);
		}

		public string FindPrincipalClaimValue(IPrincipal principal, string claimType)
		{
			return this.FindPrincipalClaimValue(principal?.Identity, claimType);
		}

		public string FindPrincipalClaimValue(IIdentity identity, string claimType)
		{
			if (identity == null)
				return null;
			return this.ClaimManager.FindClaimValue(identity, claimType);
		}

		public string FindPrincipalClientId(IPrincipal principal)
		{
			return this.FindPrincipalClientId(principal?.Identity);
		}

		public string FindPrincipalClientId(IIdentity identity)
		{
			if (identity == null)
				return null;
			return this.ClaimManager.FindClientId(identity);
		}

		public string FindPrincipalSubjectId(IPrincipal principal)
		{
			return this.FindPrincipalSubjectId(principal?.Identity);
		}

		public string FindPrincipalSubjectId(IIdentity identity)
		{
			if (identity == null)
				return null;
			return this.ClaimManager.FindSubjectId(identity);
		}

		public string GetIdentityAuthenticationType(IPrincipal principal)
		{
			if (principal == null)
				return string.Empty;
			return this.GetIdentityAuthenticationType(principal.Identity);
		}

		public string GetIdentityAuthenticationType(IIdentity identity)
		{
			if (identity == null)
				return string.Empty;
			return identity.AuthenticationType;
		}

		public string GetIdentityFullName(IPrincipal principal)
		{
			if (principal == null)
				return string.Empty;
			return this.GetIdentityFullName(principal.Identity);
		}

		public string GetIdentityFullName(IIdentity identity)
		{
			// Both parts must be non-blank. For example, type "CustomIdentity" with name "u1"
			// gives "CustomIdentity.u1", while an unauthenticated identity gives an empty string
			// because its name comes back empty.
			var authenticationType = this.GetIdentityAuthenticationType(identity);
			if (string.IsNullOrWhiteSpace(authenticationType))
				return string.Empty;
			var identityName = this.GetIdentityName(identity);
			if (string.IsNullOrWhiteSpace(identityName))
				return string.Empty;
			return string.Concat(authenticationType, ".", identityName);
		}

		public string GetIdentityName(IPrincipal principal)
		{
			if (principal == null)
				return string.Empty;
			return this.GetIdentityName(principal.Identity);
		}

		public string GetIdentityName(IIdentity identity)
		{
			if (identity == null)
				return string.Empty;
			// An unauthenticated identity gets an empty name even when Name is set. Otherwise the
			// first non-blank of Name, subject id and client id is returned; for example, a blank
			// Name with subject id "42" gives "42".
			if (!identity.IsAuthenticated)
				return string.Empty;
			if (!string.IsNullOrWhiteSpace(identity.Name))
				return identity.Name;
			var subjectId = this.ClaimManager.FindSubjectId(identity);
			if (!string.IsNullOrWhiteSpace(subjectId))
				return subjectId;
			var clientId = this.ClaimManager.FindClientId(identity);
			if (!string.IsNullOrWhiteSpace(clientId))
				return clientId;
			return string.Empty;
		}

		public bool GetIsAuthenticated(IPrincipal principal)
		{
			if (principal == null)
				return false;
			if (principal.Identity == null)
				return false;
			return principal.Identity.IsAuthenticated;
		}

		public string GetPrincipalName(IPrincipal principal)
		{
			if (principal == null)
				return string.Empty;
			return this.GetPrincipalName(principal.Identity);
		}

		public string GetPrincipalName(IIdentity identity)
		{
			// There is no null check here; the identity goes straight to ClaimManager.FindName.
			return this.ClaimManager.FindName(identity);
		}

		public string GetPrincipalNameResolved(IPrincipal principal)
		{
			if (principal == null)
				return string.Empty;
			return this.GetPrincipalNameResolved(principal.Identity);
		}

		public string GetPrincipalNameResolved(IIdentity identity)
		{
			// For example, when the ClaimManager finds no name and the identity is authenticated
			// with Name "u1", the result is "u1".
			var principalName = this.GetPrincipalName(identity);
			if (!string.IsNullOrWhiteSpace(principalName))
				return principalName;
			return this.GetIdentityName(identity);
		}

		/// <summary>
		/// Only a CustomPrincipal is reused. Any other principal type, or none at all, is replaced
		/// by a new authenticated CustomIdentity named name that carries items as its claims.
		/// </summary>
		public void InitializeCurrentPrincipal(string name, IEnumerable<Claim> items)
		{
			var principal = this.CurrentPrincipal as CustomPrincipal;
			CustomIdentity identity;
			if(principal == null)
			{
				identity = new CustomIdentity()
				{
					IsAuthenticated = true,
					Name = name
				};
				principal = new CustomPrincipal(identity);
				this.ClaimManager.AddClaims(principal.Identity, items);
				this.CurrentPrincipal = principal;
				// The thread principal is set only in this branch; the reuse branch leaves it as
				// it was.
				this.SetThreadPrincipal(principal);
			}
			else
			{
				identity = principal.Identity;
				// A CustomPrincipal with no identity gets a fresh authenticated one, while an
				// existing identity keeps its own IsAuthenticated value.
				if(identity == null )
				{
					identity = new CustomIdentity()
					{
						IsAuthenticated = true,
						Name = name
					};
					principal.Identity = identity;
				}
				// The comparison ignores case, so a name that differs only in case is kept; for
				// example, a stored "USER" stays when name is "user".
				if(!string.Equals(identity.Name, name, System.StringComparison.OrdinalIgnoreCase))
					identity.Name = name;
				// Claims are cleared first so the previous claims are replaced rather than
				// appended to.
				this.ClaimManager.ClearClaims(principal.Identity);
				this.ClaimManager.AddClaims(principal.Identity, items);
			}
		}

		public bool PrincipalHasClaim(IPrincipal principal, string claimType, string value)
		{
			return this.PrincipalHasClaim(principal?.Identity, claimType, value);
		}

		public bool PrincipalHasClaim(IIdentity identity, string claimType, string value)
		{
			if (identity == null)
				return false;
			return this.ClaimManager.HasClaim(identity, claimType, value);
		}

		public void SetThreadPrincipal(IPrincipal principal)
		{
			// Without a provider the call is skipped.
			if(this.PrincipalProvider == null)
				return;
			this.PrincipalProvider.SetThreadPrincipal(principal);
		}

		public override string ToString()
		{
			return "PrincipalManager - Zendenia.Security.IPrincipalProvider";
		}

		#endregion

		#region Constructors

		/// <summary>
		/// This constructor leaves _ClaimManager null, so claim work goes to
		/// SystemContext.Current.ClaimManager.
		/// </summary>
		public PrincipalManager(IPrincipalProvider principalProvider)
		{
			this.PrincipalProvider = principalProvider;
		}

		public PrincipalManager(IPrincipalProvider principalProvider, ClaimManager claimManager)
		{
			this.PrincipalProvider = principalProvider;
			this.ClaimManager = claimManager;
		}

		#endregion
	}
}
