/*
 * Declares a client for one identity-server endpoint: two methods that only compose addresses, and
 * four asynchronous token requests, one per grant type, each taking extra name-value pairs and a
 * cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// A client of one endpoint of an identity server: token requests against a token endpoint,
	/// addresses for an authorize or end-session endpoint.
	/// </summary>
	public interface IAuthenticationClient
	{
		#region Public Methods

		/// <summary>
		/// Only builds and returns the address; no request is sent.
		/// </summary>
		string CreateAuthorizeAddress(string clientId, string responseType, string scope, string redirectAddress, string state, string nonce, string logOnHint, string authenticationContextReferences, string prompt, string responseMode, string codeChallenge, string codeChallengeMethod, Dictionary<string, string> additionalValues);
		string CreateLogOffAddress(string identityToken, string redirectAddress);
		/// <summary>
		/// codeVerifier pairs with the codeChallenge given to CreateAuthorizeAddress, as in the
		/// PKCE extension of OAuth 2.0.
		/// </summary>
		Task<TokenResponse> RequestAuthorizationCodeAsync(string code, string redirectAddress, string codeVerifier, Dictionary<string, string> additionalValues, CancellationToken cancellationToken);
		Task<TokenResponse> RequestClientCredentialsAsync(string scope, Dictionary<string, string> additionalValues, CancellationToken cancellationToken);
		Task<TokenResponse> RequestRefreshTokenAsync(string refreshToken, Dictionary<string, string> additionalValues, CancellationToken cancellationToken);
		Task<TokenResponse> RequestResourceOwnerPasswordAsync(string userName, string password, string scope, Dictionary<string, string> additionalValues, CancellationToken cancellationToken);

		#endregion
	}
}
