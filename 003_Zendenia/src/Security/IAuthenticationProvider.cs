/*
 * Declares the calls that build a client for a token endpoint, read user info with an access
 * token, and parse an authorize redirect address or an identity token.
 */
using System;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// The OAuth and OpenID Connect client work of AuthenticationManager.
	/// </summary>
	public interface IAuthenticationProvider
	{
		#region Public Methods

		/// <summary>
		/// The style sets how the client id and secret reach the endpoint: not at all, in a basic
		/// authentication header, or as form values.
		/// </summary>
		IAuthenticationClient GetAuthenticationClient(Uri address, string clientId, string clientSecret, ClientAuthenticationStyle style);
		Task<UserInfo> GetUserInfoAsync(string authorityUserInfoEndpoint, string accessToken);
		AuthorizeResponse ParseAuthorizeResponseFromAddress(string address);
		IdentityToken ParseIdentityTokenFromToken(string token);

		#endregion
	}
}
