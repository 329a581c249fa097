/*
 * Checks that an identity signed in with a required authentication method. The requirement comes
 * from the instance or, when blank, from SystemContext.Current. The methods actually used are read
 * from the identity's amr claim, or failing that from the identity token obtained with the form
 * values. Ignored users pass, and so does every identity when no requirement is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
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
				var values = ClaimManager.FindClaimValue(identity, "amr");
				if (string.IsNullOrWhiteSpace(values))
				{
					var identityToken = GetIdentityToken(identity, formValues);
					if (identityToken != null)
						values = identityToken.AuthenticationMethods.JoinToString(",", true);
				}
				// Each required method is compared against each method in the list ignoring case, so a
				// token with the methods "pwd,mfa" matches a requirement of "mfa".
				var actualMethods = new HashSet<string>((values ?? string.Empty).Split(',').Select(m => m.Trim()), StringComparer.OrdinalIgnoreCase);
				// Empty entries from stray commas are skipped. An identity with no methods leaves
				// actualMethods holding only an empty string, so no requirement matches and the
				// check fails.
				if (!this.AuthenticationMethod.Split(',').Select(m => m.Trim()).Any(m => m.Length > 0 && actualMethods.Contains(m)))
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
				if (!string.IsNullOrWhiteSpace(this._AuthenticationMethod))
					return this._AuthenticationMethod;
				// A null or whitespace instance value falls back to the application-wide setting.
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
