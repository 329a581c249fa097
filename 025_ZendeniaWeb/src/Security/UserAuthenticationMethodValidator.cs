/*
 * Adapts an AuthenticationMethodValidator to the IIdentityValidator contract, forwarding its
 * settings and checking identities against the posted form of the current HTTP request. The check
 * itself is synchronous; its yes-or-no answer is only mapped to an identity status.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Web;

namespace Zendenia.Web.Security
{
	public class UserAuthenticationMethodValidator : Zendenia.Security.IIdentityValidator
	{
		#region IIdentityValidator Members

		public string AuthenticationMethod
		{
			get
			{
				return this.Validator.AuthenticationMethod;
			}
			set
			{
				this.Validator.AuthenticationMethod = value;
			}
		}

		public Collection<string> IgnoredUsers
		{
			get
			{
				return this.Validator.IgnoredUsers;
			}
		}

		/// <summary>
		/// Must run inside an HTTP request, since it reads HttpContext.Current; the returned task
		/// is already completed, holding either Valid or UnauthorizedAuthenticationMethod.
		/// </summary>
		public Task<Zendenia.Security.IdentityValidationResult> ValidateAsync(System.Security.Principal.IIdentity identity)
		{
			if (this.Validator.IsValid(identity, HttpContext.Current.Request.Form))
				return Task.FromResult(new Zendenia.Security.IdentityValidationResult { IdentityStatus = Zendenia.Security.IdentityStatus.Valid });
			return Task.FromResult(new Zendenia.Security.IdentityValidationResult { IdentityStatus = Zendenia.Security.IdentityStatus.UnauthorizedAuthenticationMethod });
		}

		#endregion

		#region Properties

		private AuthenticationMethodValidator Validator { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Passes null for both the method and the ignored users; AuthenticationMethod can still be
		/// set afterwards through the property.
		/// </summary>
		public UserAuthenticationMethodValidator()
			: this(null, null)
		{
		}

		public UserAuthenticationMethodValidator(string authenticationMethod)
			: this(authenticationMethod, null)
		{
		}

		public UserAuthenticationMethodValidator(string authenticationMethod, IEnumerable<string> ignoredUsers)
		{
			this.Validator = new AuthenticationMethodValidator(authenticationMethod, ignoredUsers);
		}

		#endregion
	}
}
