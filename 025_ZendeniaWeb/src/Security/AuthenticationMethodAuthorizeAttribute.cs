/*
 * Gates MVC controllers and actions on an authentication-method check. Each constructor builds an
 * AuthenticationMethodValidator holding the required method string and any ignored user names.
 * AuthorizeCore hands each authenticated request's identity and posted form fields to that
 * validator. Anonymous requests are refused before the validator is consulted.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Zendenia.Web.Security
{
	/// <summary>Specifies that access to a controller or action method is restricted to users who meet the authorization requirement that matches the required authentication method, if any.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
	public sealed class AuthenticationMethodAuthorizeAttribute : AuthorizeAttribute
	{
		#region Methods

		protected override bool AuthorizeCore(HttpContextBase httpContext)
		{
			if (httpContext == null) { throw new ArgumentNullException("httpContext"); }

			// A missing request, a missing user or an unauthenticated identity each deny access
			// without reaching the validator.
			if (httpContext.Request == null) { return false; }
			if (httpContext.User == null) { return false; }
			if (!httpContext.User.Identity.IsAuthenticated) { return false; }

			// The base Users and Roles checks are not applied here, since base.AuthorizeCore is
			// never called, so the validator's answer alone decides.
			return this.Validator.IsValid(httpContext.User.Identity, httpContext.Request.Form);
		}

		#endregion

		#region Properties

		private AuthenticationMethodValidator Validator { get; set; }

		#endregion

		#region Constructors

		/// <summary>Constructor for the <see cref="AuthenticationMethodAuthorizeAttribute"/> class.</summary>
		public AuthenticationMethodAuthorizeAttribute()
			:this(null, null)
		{
			this.Validator = new AuthenticationMethodValidator()
			{
				AuthenticationMethod = null,
			};
		}

		/// <summary>Constructor for the <see cref="AuthenticationMethodAuthorizeAttribute"/> class.</summary>
		/// <param name="authenticationMethod">Authentication methods to validate the user with.</param>
		public AuthenticationMethodAuthorizeAttribute(string authenticationMethod)
			:this(authenticationMethod, null)
		{
		}

		/// <summary>Constructor for the <see cref="AuthenticationMethodAuthorizeAttribute"/> class.</summary>
		/// <param name="authenticationMethod">One or more authentication methods, separated by the comma character, to validate the user with.</param>
		/// <param name="ignoredUsers">One or more user names, separated by the comma character, to always result in a valid authentication method.</param>
		public AuthenticationMethodAuthorizeAttribute(string authenticationMethod, string ignoredUsers)
		{
			this.Validator = new AuthenticationMethodValidator()
			{
				AuthenticationMethod = authenticationMethod,
			};

			// A null, empty or blank list leaves IgnoredUsers as the validator created it.
			if (!string.IsNullOrWhiteSpace(ignoredUsers))
			{
				// Entries are not trimmed, so "u1, u2" adds " u2" with its leading space, while
				// "u1,,u2" adds just u1 and u2.
				foreach (string item in ignoredUsers.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
				{
					this.Validator.IgnoredUsers.Add(item);
				}
			}
		}

		#endregion
	}
}
