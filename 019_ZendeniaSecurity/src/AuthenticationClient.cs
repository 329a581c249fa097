/*
 * Sends token requests to one configured endpoint through IdentityModel's HttpClient extensions
 * and builds authorize and end-session addresses from that same address. Each Request method
 * creates the IdentityModel request for its grant and passes it through Prepare. Prepare sets the
 * address, the client credentials unless the style is None, and the additional values. The request
 * then goes out on the HttpClient given to the constructor, and Convert maps the IdentityModel
 * reply into the program's own TokenResponse. The address methods only compose a URL; they send
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using IdentityModel.Client;

namespace Zendenia.Security
{
	/// <summary>
	/// A client of one endpoint of an identity server over IdentityModel: token requests for a
	/// token endpoint, addresses for an authorize or end-session endpoint.
	/// </summary>
	public class AuthenticationClient : IAuthenticationClient
	{
		#region Constructors

		/// <summary>
		/// The HttpClient is taken as given and never created or disposed here, so its lifetime
		/// belongs to the caller. One instance serves one endpoint, because Address is used by
		/// every method.
		/// </summary>
		public AuthenticationClient(System.Net.Http.HttpClient httpClient, Uri address, string clientId, string clientSecret, ClientAuthenticationStyle style)
		{
			this.HttpClient = httpClient;
			this.Address = address;
			this.ClientId = clientId;
			this.ClientSecret = clientSecret;
			this.ClientAuthenticationStyle = style;
		}

		#endregion

		#region Public Properties

		public Uri Address { get; private set; }
		public ClientAuthenticationStyle ClientAuthenticationStyle { get; private set; }
		public string ClientId { get; private set; }
		public string ClientSecret { get; private set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// The client id comes from the argument, not from ClientId, so an authorize address can
		/// name a different client than the token requests. OriginalString passes the address text
		/// exactly as it was given to the Uri.
		/// </summary>
		public string CreateAuthorizeAddress(string clientId, string responseType, string scope, string redirectAddress, string state, string nonce, string logOnHint, string authenticationContextReferences, string prompt, string responseMode, string codeChallenge, string codeChallengeMethod, Dictionary<string, string> additionalValues)
		{
			return new RequestUrl(this.Address.OriginalString).CreateAuthorizeUrl(clientId, responseType, scope, redirectAddress, state, nonce, logOnHint, authenticationContextReferences, prompt, responseMode, codeChallenge, codeChallengeMethod, extra: additionalValues);
		}

		/// <summary>
		/// Builds the end-session URL from the identity token and the redirect address; no request
		/// is made.
		/// </summary>
		public string CreateLogOffAddress(string identityToken, string redirectAddress)
		{
			return new RequestUrl(this.Address.OriginalString).CreateEndSessionUrl(identityToken, redirectAddress);
		}

		/// <summary>
		/// Every token request follows the same order: build, Prepare, send, then Convert.
		/// ConfigureAwait(false) lets Convert run without returning to the caller's synchronization
		/// context.
		/// </summary>
		public async Task<TokenResponse> RequestAuthorizationCodeAsync(string code, string redirectAddress, string codeVerifier, Dictionary<string, string> additionalValues, CancellationToken cancellationToken)
		{
			var request = this.Prepare(new AuthorizationCodeTokenRequest { Code = code, RedirectUri = redirectAddress, CodeVerifier = codeVerifier }, additionalValues);
			return Convert(await this.HttpClient.RequestAuthorizationCodeTokenAsync(request, cancellationToken).ConfigureAwait(false));
		}

		public async Task<TokenResponse> RequestClientCredentialsAsync(string scope, Dictionary<string, string> additionalValues, CancellationToken cancellationToken)
		{
			var request = this.Prepare(new ClientCredentialsTokenRequest { Scope = scope }, additionalValues);
			return Convert(await this.HttpClient.RequestClientCredentialsTokenAsync(request, cancellationToken).ConfigureAwait(false));
		}

		/// <summary>
		/// Only the refresh token comes from the caller; the endpoint and client credentials are
		/// added by Prepare exactly as for the other grants.
		/// </summary>
		public async Task<TokenResponse> RequestRefreshTokenAsync(string refreshToken, Dictionary<string, string> additionalValues, CancellationToken cancellationToken)
		{
			var request = this.Prepare(new RefreshTokenRequest { RefreshToken = refreshToken }, additionalValues);
			return Convert(await this.HttpClient.RequestRefreshTokenAsync(request, cancellationToken).ConfigureAwait(false));
		}

		/// <summary>
		/// The user name and password travel in the request body alongside whatever client
		/// credentials Prepare adds.
		/// </summary>
		public async Task<TokenResponse> RequestResourceOwnerPasswordAsync(string userName, string password, string scope, Dictionary<string, string> additionalValues, CancellationToken cancellationToken)
		{
			var request = this.Prepare(new PasswordTokenRequest { UserName = userName, Password = password, Scope = scope }, additionalValues);
			return Convert(await this.HttpClient.RequestPasswordTokenAsync(request, cancellationToken).ConfigureAwait(false));
		}

		public override string ToString()
		{
			return "AuthenticationClient - IdentityModel";
		}

		#endregion

		#region Private Methods

		private System.Net.Http.HttpClient HttpClient { get; set; }

		/// <summary>
		/// Sets the address, the client credentials in the chosen style and the additional values.
		/// </summary>
		private T Prepare<T>(T request, Dictionary<string, string> additionalValues) where T : ProtocolRequest
		{
			request.Address = this.Address.OriginalString;
			// With None, ClientId and ClientSecret are left unset, so the request carries no
			// client authentication.
			if (this.ClientAuthenticationStyle != ClientAuthenticationStyle.None)
			{
				request.ClientId = this.ClientId;
				request.ClientSecret = this.ClientSecret;
				// Only PostValues puts the id and secret in the form body; every other non-None
				// style maps to the Authorization header. For example, PostValues sends them as
				// form fields, and any other style sends them in the header.
				request.ClientCredentialStyle = this.ClientAuthenticationStyle == ClientAuthenticationStyle.PostValues ? ClientCredentialStyle.PostBody : ClientCredentialStyle.AuthorizationHeader;
			}
			// A null dictionary is allowed and adds nothing.
			if (additionalValues != null)
			{
				// Each pair is written by key into the request's parameters, so it is sent
				// together with the grant's own fields.
				foreach (var item in additionalValues)
					request.Parameters[item.Key] = item.Value;
			}
			return request;
		}

		/// <summary>
		/// A refusal with an OAuth error stays a protocol error; only a reply without one is an
		/// HTTP error.
		/// </summary>
		private static TokenResponse Convert(IdentityModel.Client.TokenResponse item)
		{
			// The HTTP fields are read only when a reply exists. A failure that produced no
			// HttpResponse gets a null reason and status code 0, while IsError still comes from
			// IdentityModel.
			return new TokenResponse
			{
				AccessToken = item.AccessToken,
				Error = item.Error,
				ExpiresIn = item.ExpiresIn,
				HttpErrorReason = item.HttpResponse != null ? item.HttpErrorReason : null,
				HttpErrorStatusCode = item.HttpResponse != null ? item.HttpStatusCode : default(System.Net.HttpStatusCode),
				IdentityToken = item.IdentityToken,
				IsError = item.IsError,
				IsHttpError = item.ErrorType == ResponseErrorType.Http,
				RefreshToken = item.RefreshToken,
				TokenType = item.TokenType,
			};
		}

		#endregion
	}
}
