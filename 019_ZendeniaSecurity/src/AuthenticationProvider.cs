using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IdentityModel;
using IdentityModel.Client;
using Newtonsoft.Json.Linq;

namespace Zendenia.Security
{
	/// <summary>
	/// An authentication provider over the OAuth 2.0 and OpenID Connect client of IdentityModel.
	/// </summary>
	public class AuthenticationProvider : IAuthenticationProvider
	{
		#region Public Methods

		/// <summary>
		/// Gets a client of an endpoint of the identity server.
		/// </summary>
		public IAuthenticationClient GetAuthenticationClient(Uri address, string clientId, string clientSecret, ClientAuthenticationStyle style)
		{
			return new AuthenticationClient(HttpClient, address, clientId, clientSecret, style);
		}

		/// <summary>
		/// Gets the claims of the user-info endpoint for an access token, every claim as an item;
		/// null when the endpoint refuses the token or can't be reached.
		/// </summary>
		public async Task<UserInfo> GetUserInfoAsync(string authorityUserInfoEndpoint, string accessToken)
		{
			var response = await HttpClient.GetUserInfoAsync(new UserInfoRequest { Address = authorityUserInfoEndpoint, Token = accessToken }).ConfigureAwait(false);
			if (response.IsError)
				return null;
			var result = new UserInfo();
			foreach (var claim in response.Claims)
			{
				if (claim.Type == JwtClaimTypes.Subject)
					result.Sub = claim.Value;
				result.Items.Add(claim.Type, claim.Value);
			}
			return result;
		}

		/// <summary>
		/// Reads the values of the redirect address of an authorize request. The type tells where
		/// they stood: the query (code), the fragment (tokens) or a posted form.
		/// </summary>
		public AuthorizeResponse ParseAuthorizeResponseFromAddress(string address)
		{
			if (string.IsNullOrWhiteSpace(address))
				return null;
			var response = new IdentityModel.Client.AuthorizeResponse(address);
			var result = new AuthorizeResponse
			{
				AccessToken = response.AccessToken,
				Code = response.Code,
				Error = response.Error,
				ExpiresIn = response.ExpiresIn,
				IdentityToken = response.IdentityToken,
				Scope = response.Scope,
				State = response.State,
				TokenType = response.TokenType,
			};
			if (response.IsError)
				result.ResponseType = AuthorizeResponseType.Error;
			else if (address.Contains("?"))
				result.ResponseType = AuthorizeResponseType.AuthorizationCode;
			else if (address.Contains("#"))
				result.ResponseType = AuthorizeResponseType.Token;
			else
				result.ResponseType = AuthorizeResponseType.FormPost;
			return result;
		}

		/// <summary>
		/// Reads the subject and the authentication methods from the payload of an id_token; the
		/// signature is not checked. Null when the text is no token.
		/// </summary>
		public IdentityToken ParseIdentityTokenFromToken(string token)
		{
			var parts = token?.Split('.');
			if (parts == null || parts.Length < 2)
				return null;
			JObject payload;
			try
			{
				payload = JObject.Parse(Encoding.UTF8.GetString(Base64Url.Decode(parts[1])));
			}
			catch (Exception)
			{
				return null;
			}
			var result = new IdentityToken { Subject = (string)payload[JwtClaimTypes.Subject] };
			var methods = payload[JwtClaimTypes.AuthenticationMethod];
			if (methods is JArray)
			{
				foreach (var item in methods.Values<string>())
					result.AuthenticationMethods.Add(item);
			}
			else if (methods != null)
				result.AuthenticationMethods.Add((string)methods);
			return result;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			return "AuthenticationProvider - IdentityModel";
		}

		#endregion

		#region Private Properties

		private static readonly System.Net.Http.HttpClient HttpClient = new System.Net.Http.HttpClient();

		#endregion
	}
}
