using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.Principal;
using System.Web;
using Zendenia.Collections;
using Zendenia.Security;
using Zendenia.Serialization;

namespace Zendenia.Web.Security
{
	public class AuthenticationMethodValidator : ValidatorBase
	{
		#region Methods

		public bool IsValid(IIdentity identity, NameValueCollection formValues)
		{
			if (this.IsIgnored(identity, formValues) == true)
				return true;
			if (!string.IsNullOrWhiteSpace(this.AuthenticationMethod))
			{
				// The amr claim is preferred, and the identity token is used only when the claim
				// is absent or blank.
				var values = ClaimManager.FindClaimValue(identity, "amr");
				if (string.IsNullOrWhiteSpace(values))
				{
					var identityToken = GetIdentityToken(identity, formValues);
					if (identityToken != null)
						values = identityToken.AuthenticationMethods.JoinToString(",", true);
				}
				// The comparison is against the whole comma-joined list ignoring case, so a token
				// with the methods "pwd,mfa" does not match a requirement of "mfa".
				if (!this.AuthenticationMethod.Equals(values, false, StringComparison.OrdinalIgnoreCase))
					return false;
			}
			return true;
		}

		#endregion
		#region Properties

		string _AuthenticationMethod;
		public string AuthenticationMethod
		{
			get
			{
				// A blank value falls back to the system-wide requirement; when both are blank,
				// every identity passes.
				if (!string.IsNullOrWhiteSpace(this._AuthenticationMethod))
					return this._AuthenticationMethod;
				return SystemContext.Current.RequiredAuthenticationMethod;
			}
			set { this._AuthenticationMethod = value; }
		}

		#endregion
		#region Constructors

		public AuthenticationMethodValidator()
		{
		}
		public AuthenticationMethodValidator(string authenticationMethod)
			: this(authenticationMethod, null)
		{
		}
		public AuthenticationMethodValidator(string authenticationMethod, IEnumerable<string> ignoredUsers)
			: base(ignoredUsers)
		{
			this.AuthenticationMethod = authenticationMethod;
		}

		#endregion
	}
}
