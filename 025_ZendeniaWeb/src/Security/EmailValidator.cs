/*
 * Passes an identity only when the authority's user-info endpoint, queried with the request's
 * access token, reports the email as verified. Ignored users pass without any call being made. A
 * missing token, or a verification flag that is false or null, fails.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Web;
using Zendenia.Security;
using Zendenia.Serialization;

namespace Zendenia.Web.Security
{
	public class EmailValidator : ValidatorBase
	{
		#region Methods

		public async Task<bool> IsValidAsync(IIdentity identity, System.Collections.Specialized.NameValueCollection headers, System.Collections.Specialized.NameValueCollection formValues)
		{
			if (this.IsIgnored(identity, formValues) == true)
				return true;
			var accessToken = RequestManager.GetAccessToken(headers, formValues);
			if (!string.IsNullOrWhiteSpace(accessToken))
			{
				// Every check that is not ignored and has a token makes this call, because nothing
				// here keeps the result.
				var user = await Zendenia.SystemContext.Current.AuthenticationManager.GetUserInfoAsync(this.AuthorityUserInfoEndpoint, accessToken);
				if (user.GetEmailVerified() == true)
					return true;
			}
			return false;
		}

		#endregion

		#region Properties

		public string AuthorityUserInfoEndpoint { get; set; }

		#endregion
		#region Constructors

		public EmailValidator()
		{
		}
		public EmailValidator(string authorityUserInfoEndpoint)
			: this(authorityUserInfoEndpoint, null)
		{
		}
		
		public EmailValidator(string authorityUserInfoEndpoint, IEnumerable<string> ignoredUsers)
			: base(ignoredUsers)
		{
			this.AuthorityUserInfoEndpoint = authorityUserInfoEndpoint;
		}

		#endregion
	}
}
