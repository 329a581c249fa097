using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// Represents a set of extensions for authentication clients.
	/// </summary>
	public static class AuthenticationClientExtension
	{
		#region Methods (15)

		/// <summary>
		/// Requests a refresh token using the authorization_code grant with PKCE (code_verifier) protocol.
		/// </summary>
		/// <param name="code">The authorization code.</param>
		/// <param name="redirectAddress">The redirect URI used to request the authorization code.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestAuthorizationCodeAsync(this IAuthenticationClient value, string code, string redirectAddress)
		{
			// ConfigureAwait(false) lets the continuation run on any thread instead of the
			// caller's synchronization context. A caller that blocks on the returned task from a
			// UI or request thread therefore does not deadlock waiting for that context. Every
			// overload here follows the same rule, so keep it on any new forwarding call.
			var response = await value.RequestAuthorizationCodeAsync(code, redirectAddress, null, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests a refresh token using the authorization_code grant with PKCE (code_verifier) protocol.
		/// </summary>
		/// <param name="code">The authorization code.</param>
		/// <param name="redirectAddress">The redirect URI used to request the authorization code.</param>
		/// <param name="codeVerifier">The PKCE code verifier used to obtain the authentication code.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestAuthorizationCodeAsync(this IAuthenticationClient value, string code, string redirectAddress, string codeVerifier)
		{
			var response = await value.RequestAuthorizationCodeAsync(code, redirectAddress, codeVerifier, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests a refresh token using the authorization_code grant with PKCE (code_verifier) protocol.
		/// </summary>
		/// <param name="code">The authorization code.</param>
		/// <param name="redirectAddress">The redirect URI used to request the authorization code.</param>
		/// <param name="codeVerifier">The PKCE code verifier used to obtain the authentication code.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestAuthorizationCodeAsync(this IAuthenticationClient value, string code, string redirectAddress, string codeVerifier, CancellationToken cancellationToken)
		{
			// This is the point where the authorization-code chain reaches the full overload. Null
			// means no extra form values are sent. The caller's token is passed through unchanged,
			// so cancelling it aborts the request.
			var response = await value.RequestAuthorizationCodeAsync(code, redirectAddress, codeVerifier, null, cancellationToken).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests a refresh token using the authorization_code grant with PKCE (code_verifier) protocol.
		/// </summary>
		/// <param name="code">The authorization code.</param>
		/// <param name="redirectAddress">The redirect URI used to request the authorization code.</param>
		/// <param name="codeVerifier">The PKCE code verifier used to obtain the authentication code.</param>
		/// <param name="additionalValues">Additional values</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestAuthorizationCodeAsync(this IAuthenticationClient value, string code, string redirectAddress, string codeVerifier, Dictionary<string, string> additionalValues)
		{
			// The caller's dictionary is handed on as is. Its keys become extra request values
			// alongside the standard ones. An empty dictionary and null both add nothing beyond
			// the standard values.
			var response = await value.RequestAuthorizationCodeAsync(code, redirectAddress, codeVerifier, additionalValues, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the client_credentials grant.
		/// </summary>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestClientCredentialsAsync(this IAuthenticationClient value)
		{
			// A null scope leaves the scope to the identity server's defaults for the client. This
			// call resolves to the scope-plus-token overload, which then adds null extra values.
			// Going through that overload keeps a single path for the defaults.
			var response = await value.RequestClientCredentialsAsync(null, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the client_credentials grant.
		/// </summary>
		/// <param name="scope">A space delimited list of security groups.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestClientCredentialsAsync(this IAuthenticationClient value, string scope)
		{
			// The scope is a space-delimited list, for example "read write". It is passed through
			// without being split or validated.
			var response = await value.RequestClientCredentialsAsync(scope, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the client_credentials grant.
		/// </summary>
		/// <param name="scope">A space delimited list of security groups.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestClientCredentialsAsync(this IAuthenticationClient value, string scope, CancellationToken cancellationToken)
		{
			// The literal null fills the extra-values slot. The three arguments then reach the
			// overload that takes scope, extra values and a token, not the two-argument forms in
			// this class.
			var response = await value.RequestClientCredentialsAsync(scope, null, cancellationToken).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the client_credentials grant.
		/// </summary>
		/// <param name="scope">A space delimited list of security groups.</param>
		/// <param name="additionalValues">Additional values.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestClientCredentialsAsync(this IAuthenticationClient value, string scope, Dictionary<string, string> additionalValues)
		{
			// Without a token the request cannot be cancelled and runs until the client completes
			// or fails it.
			var response = await value.RequestClientCredentialsAsync(scope, additionalValues, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the refresh_token grant.
		/// </summary>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestRefreshTokenAsync(this IAuthenticationClient value, string refreshToken)
		{
			// The refresh token is forwarded verbatim. No check is made here for a null or empty
			// token, so any rejection comes from the client or the server.
			var response = await value.RequestRefreshTokenAsync(refreshToken, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the refresh_token grant.
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestRefreshTokenAsync(this IAuthenticationClient value, string refreshToken, CancellationToken cancellationToken)
		{
			// The refresh-token grant takes no scope in these shortcuts. Only extra values and the
			// token are defaulted.
			var response = await value.RequestRefreshTokenAsync(refreshToken, null, cancellationToken).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the refresh_token grant.
		/// </summary>
		/// <param name="additionalValues">Additional values.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestRefreshTokenAsync(this IAuthenticationClient value, string refreshToken, Dictionary<string, string> additionalValues)
		{
			var response = await value.RequestRefreshTokenAsync(refreshToken, additionalValues, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the resource_owner_password grant.
		/// </summary>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestResourceOwnerPasswordAsync(this IAuthenticationClient value, string userName, string password)
		{
			// A null scope means the request carries no explicit scope. This call goes through the
			// scope-plus-token overload below, which supplies null extra values.
			var response = await value.RequestResourceOwnerPasswordAsync(userName, password, null, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the resource_owner_password grant.
		/// </summary>
		/// <param name="scope">A space delimited list of security groups.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestResourceOwnerPasswordAsync(this IAuthenticationClient value, string userName, string password, string scope)
		{
			var response = await value.RequestResourceOwnerPasswordAsync(userName, password, scope, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the resource_owner_password grant.
		/// </summary>
		/// <param name="scope">A space delimited list of security groups.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestResourceOwnerPasswordAsync(this IAuthenticationClient value, string userName, string password, string scope, CancellationToken cancellationToken)
		{
			// The user name and password are passed straight on and are not stored by this class.
			var response = await value.RequestResourceOwnerPasswordAsync(userName, password, scope, null, cancellationToken).ConfigureAwait(false);
			return response;
		}

		/// <summary>
		/// Requests an access token using the resource_owner_password grant.
		/// </summary>
		/// <param name="scope">A space delimited list of security groups.</param>
		/// <param name="additionalValues">Additional values.</param>
		/// <returns>A token response.</returns>
		public static async Task<TokenResponse> RequestResourceOwnerPasswordAsync(this IAuthenticationClient value, string userName, string password, string scope, Dictionary<string, string> additionalValues)
		{
			// A caller that needs both extra values and cancellation must call the full overload
			// directly. No shortcut here combines them.
			var response = await value.RequestResourceOwnerPasswordAsync(userName, password, scope, additionalValues, CancellationToken.None).ConfigureAwait(false);
			return response;
		}

		#endregion
	}
}
