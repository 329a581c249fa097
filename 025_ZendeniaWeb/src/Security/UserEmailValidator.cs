/*
 * Adapts an EmailValidator to the IIdentityValidator contract, checking identities against the
 * headers and posted form of the current HTTP request. A failed check yields Unauthorized with a
 * localized reason phrase saying the email is not verified, so callers can report why access was
 * refused.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Web;
using Zendenia.Resources;

namespace Zendenia.Web.Security
{
	public class UserEmailValidator : Zendenia.Security.IIdentityValidator
	{
		#region IIdentityValidator Members

		public string AuthorityUserInfoEndpoint
		{
			get
			{
				return this.Validator.AuthorityUserInfoEndpoint;
			}
			set
			{
				this.Validator.AuthorityUserInfoEndpoint = value;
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
		/// Headers and form are read from HttpContext.Current before the await, so this must start
		/// on a request thread; the validator's result alone picks the status.
		/// </summary>
		public async Task<Zendenia.Security.IdentityValidationResult> ValidateAsync(System.Security.Principal.IIdentity identity)
		{
			if (await this.Validator.IsValidAsync(identity, HttpContext.Current.Request.Headers, HttpContext.Current.Request.Form))
				return new Zendenia.Security.IdentityValidationResult { IdentityStatus = Zendenia.Security.IdentityStatus.Valid };
			return new Zendenia.Security.IdentityValidationResult { IdentityStatus = Zendenia.Security.IdentityStatus.Unauthorized, ReasonPhrase = ResourceKeyManager.Current.ReasonPhraseEmailNotVerified };
		}

		#endregion

		#region Properties

		private EmailValidator Validator { get; set; }

		#endregion

		#region Constructors

		public UserEmailValidator()
			: this(null, null)
		{
		}

		public UserEmailValidator(string authorityUserInfoEndpoint)
			: this(authorityUserInfoEndpoint, null)
		{
		}

		/// <summary>
		/// The endpoint may be null here and set later through AuthorityUserInfoEndpoint.
		/// </summary>
		public UserEmailValidator(string authorityUserInfoEndpoint, IEnumerable<string> ignoredUsers)
		{
			this.Validator = new EmailValidator(authorityUserInfoEndpoint, ignoredUsers);
		}

		#endregion
	}
}
