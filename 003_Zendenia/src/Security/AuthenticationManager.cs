/*
 * Forwards authentication work to a replaceable provider: creating clients for an authorization
 * server address, fetching user info with an access token, and parsing an authorize response or an
 * identity token. Every operation checks the provider first and returns null when none is set, so
 * callers must handle null. All client-creation overloads end in the Uri overload with four
 * arguments, the only one that calls the provider.
 */
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// Provides a strongly-typed Authorization Manager for applications interacting with authorization servers.
	/// </summary>
	public class AuthenticationManager
	{
		#region Properties

		/// <summary>
		/// Read on every call, so replacing it redirects later calls; setting it to null makes
		/// every operation return null.
		/// </summary>
		public IAuthenticationProvider AuthenticationProvider { get;set; }

		#endregion

		#region ToString
		public override string ToString()
		{
			return "AuthenticationManager - Zendenia.Security.IAuthenticationProvider";
		}
		#endregion

		#region GetAuthenticationClient

		public IAuthenticationClient GetAuthenticationClient(string address)
		{
			// Without credentials there is nothing to send, so no client authentication style is
			// used.
			return this.GetAuthenticationClient(address, null, null, ClientAuthenticationStyle.None);
		}

		public IAuthenticationClient GetAuthenticationClient(string address, string clientId, string clientSecret)
		{
			// An id and secret default to Basic authentication; use the four-argument overload for
			// other styles.
			return this.GetAuthenticationClient(address, clientId, clientSecret, ClientAuthenticationStyle.BasicAuthentication);
		}

		public IAuthenticationClient GetAuthenticationClient(string address, string clientId, string clientSecret, ClientAuthenticationStyle style)
		{
			// RelativeOrAbsolute lets a relative string such as "connect/token" become a relative
			// Uri instead of throwing.
			return this.GetAuthenticationClient(new System.Uri(address, System.UriKind.RelativeOrAbsolute), clientId, clientSecret, style);
		}

		public IAuthenticationClient GetAuthenticationClient(System.Uri address)
		{
			return this.GetAuthenticationClient(address, null, null, ClientAuthenticationStyle.None);
		}

		public IAuthenticationClient GetAuthenticationClient(System.Uri address, string clientId, string clientSecret)
		{
			return this.GetAuthenticationClient(address, clientId, clientSecret, ClientAuthenticationStyle.BasicAuthentication);
		}

		public IAuthenticationClient GetAuthenticationClient(System.Uri address, string clientId, string clientSecret, ClientAuthenticationStyle style)
		{
			// A null result means no provider is set, not a failed lookup.
			if (this.AuthenticationProvider != null)
				return this.AuthenticationProvider.GetAuthenticationClient(address, clientId, clientSecret, style);
			else
				return null;
		}

		#endregion

		#region GetUserInfoAsync 

		public async Task<UserInfo> GetUserInfoAsync(string authorityUserInfoEndpoint, string accessToken)
		{
			if (this.AuthenticationProvider != null)
				return await this.AuthenticationProvider.GetUserInfoAsync(authorityUserInfoEndpoint, accessToken).ConfigureAwait(false);
			else
				return null;
		}
		#endregion

		#region ParseAuthorizeResponseFromAddress
		public AuthorizeResponse ParseAuthorizeResponseFromAddress(string address)
		{
			if (this.AuthenticationProvider != null)
				return this.AuthenticationProvider.ParseAuthorizeResponseFromAddress(address);
			else
				return null;
		}
		#endregion

		#region ParseIdentityTokenFromToken

		public IdentityToken ParseIdentityTokenFromToken(string token)
		{
			if (this.AuthenticationProvider != null)
				return this.AuthenticationProvider.ParseIdentityTokenFromToken(token);
			else
				return null;
		}
		#endregion

		#region ctor
		/// <summary>
		/// A null provider is accepted here.
		/// </summary>
		public AuthenticationManager(IAuthenticationProvider authenticationProvider)
		{
			this.AuthenticationProvider = authenticationProvider;
		}
		#endregion

	}
}
