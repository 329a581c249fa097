/*
 * Shared base for identity validators that lets them skip listed users. A user's subject is taken
 * from the identity's "sub" claim or, failing that, from an id token parsed from the posted form
 * or the identity's claims, and is matched against IgnoredUsers. The authentication and claim
 * managers default to the ones in SystemContext.Current unless set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Web;
using System.Collections.Specialized;
using System.Web.Mvc;
using Zendenia.Security;

namespace Zendenia.Web.Security
{
	public abstract class ValidatorBase
	{
		#region Fields

		private AuthenticationManager _AuthenticationManager;
		private ClaimManager _ClaimManager;
		private Collection<string> _IgnoredUsers;

		#endregion

		#region Properties

		/// <summary>
		/// The fallback is resolved on every read, so assigning null restores the system-wide
		/// manager.
		/// </summary>
		public AuthenticationManager AuthenticationManager
		{
			get
			{
				if (this._AuthenticationManager != null)
					return this._AuthenticationManager;
				return Zendenia.SystemContext.Current.AuthenticationManager;
			}
			set
			{
				this._AuthenticationManager = value;
			}
		}

		public ClaimManager ClaimManager
		{
			get
			{
				if (this._ClaimManager != null)
					return this._ClaimManager;
				return Zendenia.SystemContext.Current.ClaimManager;
			}
			set
			{
				this._ClaimManager = value;
			}
		}

		/// <summary>
		/// Created on first read, so callers can add to it without a null check; it is never null.
		/// </summary>
		public Collection<string> IgnoredUsers
		{
			get
			{
				if (this._IgnoredUsers == null)
					return this._IgnoredUsers = new Collection<string>();
				return this._IgnoredUsers;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns false straight away for a null identity or an empty ignore list, without
		/// consulting the claim manager.
		/// </summary>
		protected bool IsIgnored(System.Security.Principal.IIdentity identity, NameValueCollection formValues)
		{
			if (identity != null && this.IgnoredUsers.Count > 0)
			{
				string subject = this.ClaimManager.FindClaimValue(identity, "sub");
				if (string.IsNullOrWhiteSpace(subject))
				{
					var idToken = this.GetIdentityToken(identity, formValues);
					if (idToken != null)
						subject = idToken.Subject;
				}
				if (!string.IsNullOrWhiteSpace(subject))
				{
					// Collection<string>.Contains uses default string equality, so matching is
					// case-sensitive.
					if (this.IgnoredUsers.Contains(subject))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The form's id_token wins over the identity's id_token claim; null when neither parses.
		/// </summary>
		protected IdentityToken GetIdentityToken(System.Security.Principal.IIdentity identity, NameValueCollection formValues)
		{
			if (formValues != null)
			{
				string idToken = formValues["id_token"];
				var parsedIdToken = this.AuthenticationManager.ParseIdentityTokenFromToken(idToken);
				if (parsedIdToken != null)
					return parsedIdToken;
			}
			if (identity != null)
			{
				string idToken = this.ClaimManager.FindClaimValue(identity, "id_token");
				var parsedIdToken = this.AuthenticationManager.ParseIdentityTokenFromToken(idToken);
				if (parsedIdToken != null)
					return parsedIdToken;
			}
			return null;
		}

		#endregion

		#region Constructors

		protected ValidatorBase()
		{
		}

		protected ValidatorBase(IEnumerable<string> ignoredUsers)
			: this()
		{
			if (ignoredUsers != null)
			{
				foreach (string userId in ignoredUsers)
				{
					this.IgnoredUsers.Add(userId);
				}
			}
		}

		#endregion
	}
}
