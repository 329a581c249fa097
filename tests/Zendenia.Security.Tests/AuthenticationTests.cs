/*
 * Runs the authentication APIs against a LocalServer whose Answer handler plays three roles: token
 * endpoint, user info endpoint and protected content endpoint. The token endpoint echoes the grant
 * type, the client credentials it received and the grant value inside the access token, so each
 * test can read from the token how its request was sent. The content endpoints accept only two of
 * those echoed tokens. The strategy test saves its token file in a unique temporary folder, and
 * Dispose stops the server and removes that folder.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zendenia.IO;
using File = System.IO.File;
using Zendenia.Net;
using Zendenia.Net.Tests;
using Zendenia.Serialization;

namespace Zendenia.Security.Tests
{
	/// <summary>
	/// Token requests, user info and the token strategy against a token endpoint on this machine.
	/// </summary>
	public sealed class AuthenticationTests : IDisposable
	{
		/// <summary>
		/// A strategy of an application, as AuthorizationManager's: endpoint and client come from it.
		/// </summary>
		private sealed class Strategy : AuthenticationStrategyBase
		{
			private readonly string _Endpoint;
			public Strategy(string endpoint) { _Endpoint = endpoint; }
			/// <summary>
			/// The fixed client and secret make the echoed client part "client:secret", which
			/// Answer's content check requires.
			/// </summary>
			protected override string AuthorityTokenEndpoint { get { return _Endpoint; } }
			protected override string ClientId { get { return "client"; } }
			protected override string ClientSecret { get { return "secret"; } }
		}

		/// <summary>
		/// The paths Answer matches begin at the root, and TokenEndpoint appends "token" straight
		/// to the server address, so that address ends with a slash.
		/// </summary>
		private readonly LocalServer _Server = new LocalServer(Answer);
		private readonly string _Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

		private string TokenEndpoint { get { return _Server.Address + "token"; } }

		/// <summary>
		/// The token endpoint returns an access token that tells the grant, the client it saw and
		/// the grant's value; user info and server content need the token of the password grant.
		/// </summary>
		private static void Answer(HttpListenerContext context)
		{
			var request = context.Request;
			// The body is read as a form on every path, so token parameters come from form fields
			// whatever the endpoint.
			var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
			var authorization = request.Headers["Authorization"] ?? string.Empty;
			string body;
			switch (request.Url.AbsolutePath)
			{
				case "/token":
					// A Basic header decodes to "client:secret". Otherwise the posted client_id
					// and client_secret are joined with a colon, which gives ":" when neither was
					// sent, as the anonymous client's token shows.
					var client = authorization.StartsWith("Basic ")
						? Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6)))
						: form["client_id"] + ":" + form["client_secret"];
					var grant = form["grant_type"];
					// The first non-null of code, refresh token, username and scope becomes the
					// echoed value. For example, a client credentials request with scope "api"
					// yields "api".
					var value = form["code"] ?? form["refresh_token"] ?? form["username"] ?? form["scope"];
					// Only the password grant checks a secret. Any password other than "pw" gets a
					// 400 with invalid_grant, and the refused-request test expects that code as
					// the exception message.
					if (grant == "password" && form["password"] != "pw")
					{
						context.Response.StatusCode = 400;
						body = "{\"error\":\"invalid_grant\"}";
						break;
					}
					body = "{\"access_token\":\"" + grant + "|" + client + "|" + value + "|" + form["redirect_uri"] + form["code_verifier"] + form["acr_values"]
						+ "\",\"token_type\":\"Bearer\",\"expires_in\":3600,\"refresh_token\":\"r2\",\"id_token\":\"i2\"}";
					break;
				case "/userinfo":
				case "/content":
					// Only the password grant's token and the token from refreshing "r1" pass.
					// Anything else gets a 401, which the user info call turns into null and the
					// strategy answers by refreshing.
					if (authorization != "Bearer password|client:secret|ann|" && authorization != "Bearer refresh_token|client:secret|r1|")
					{
						context.Response.StatusCode = 401;
						body = "{}";
						break;
					}
					body = request.Url.AbsolutePath == "/userinfo"
						? "{\"sub\":\"42\",\"name\":\"Ann\",\"email\":\"ann@example.org\",\"email_verified\":true}"
						: "{\"UserItem\":{\"Name\":\"ann\"}}";
					break;
				// Any other path answers 500; the "broken" address in the refusal test relies on
				// this.
				default:
					context.Response.StatusCode = 500;
					body = "failed";
					break;
			}
			var bytes = Encoding.UTF8.GetBytes(body);
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// xUnit creates a new instance for each test method, so this runs after every test.
		/// </summary>
		public void Dispose()
		{
			_Server.Dispose();
			if (Directory.Exists(_Folder))
				Directory.Delete(_Folder, true);
		}

		[Fact]
		public async Task EachGrantReachesTheTokenEndpointWithTheClientInItsStyle()
		{
			var none = CancellationToken.None;
			// Code grant with code "c1", a redirect URI and verifier "v1", all of which come back
			// in the echoed token.
			var code = await SecurityManager.GetTokenResponseFromCodeAsync(this.TokenEndpoint, "client", "secret", "c1", "oob://localhost/wpfclient", "v1", null, none);
			var refresh = await SecurityManager.GetTokenResponseFromRefreshTokenAsync(this.TokenEndpoint, "client", "secret", "r1", null, none);
			var password = await SecurityManager.GetTokenResponseFromResourceOwnerPasswordAsync(this.TokenEndpoint, "client", "secret", "ann", "pw", "api", null, none);
			// The extra dictionary is posted as form fields, so "2fa:Sms" appears at the end of
			// the echoed token.
			var credentials = await SecurityManager.GetTokenResponseFromClientCredentialsAsync(this.TokenEndpoint, "client", "secret", "api", new System.Collections.Generic.Dictionary<string, string> { ["acr_values"] = "2fa:Sms" }, none);
			// PostValues puts the client into the form instead of a Basic header, and the echo is
			// the same either way.
			var posted = await SystemContext.Current.AuthenticationManager.GetAuthenticationClient(this.TokenEndpoint, "client", "secret", ClientAuthenticationStyle.PostValues).RequestClientCredentialsAsync("api");
			// A client made from the address alone sends no client credentials, so the echo shows
			// ":".
			var anonymous = await SystemContext.Current.AuthenticationManager.GetAuthenticationClient(this.TokenEndpoint).RequestResourceOwnerPasswordAsync("ann", "pw");

			Assert.Equal("authorization_code|client:secret|c1|oob://localhost/wpfclientv1", code.AccessToken);
			Assert.Equal(("refresh_token|client:secret|r1|", "Bearer", 3600L, "r2", "i2"), (refresh.AccessToken, refresh.TokenType, refresh.ExpiresIn, refresh.RefreshToken, refresh.IdentityToken));
			Assert.Equal("password|client:secret|ann|", password.AccessToken);
			Assert.Equal("client_credentials|client:secret|api|2fa:Sms", credentials.AccessToken);
			Assert.Equal("client_credentials|client:secret|api|", posted.AccessToken);
			Assert.Equal("password|:|ann|", anonymous.AccessToken);
		}

		[Fact]
		public async Task RefusedTokenRequestsThrowAndBlankGrantsSendNothing()
		{
			var none = CancellationToken.None;
			var refused = await Assert.ThrowsAsync<HttpException>(() => SecurityManager.GetTokenResponseFromResourceOwnerPasswordAsync(this.TokenEndpoint, "client", "secret", "ann", "wrong", null, null, none));
			Assert.Equal("invalid_grant", refused.Message);
			// For the same 500 answer, the client API reports the failure in its result, while
			// SecurityManager throws.
			var failed = await SystemContext.Current.AuthenticationManager.GetAuthenticationClient(_Server.Address + "broken").RequestRefreshTokenAsync("r1");
			Assert.Equal((true, true, HttpStatusCode.InternalServerError), (failed.IsError, failed.IsHttpError, failed.HttpErrorStatusCode));
			await Assert.ThrowsAsync<HttpException>(() => SecurityManager.GetTokenResponseFromRefreshTokenAsync(_Server.Address + "broken", "client", "secret", "r1", null, none));
			// A refresh token that is only a space yields null here instead of a connection error.
			Assert.Null(await SecurityManager.GetTokenResponseFromRefreshTokenAsync("http://unused.invalid/", "client", "secret", " ", null, none));

			// A token server that does not answer: the connection error is raised, not a NullReferenceException.
			var closed = "http://127.0.0.1:" + LocalServer.FreePort() + "/connect/token";
			var unanswered = await Assert.ThrowsAsync<HttpException>(() => SecurityManager.GetTokenResponseFromClientCredentialsAsync(closed, "client", "secret", "orders", null, none));
			Assert.False(string.IsNullOrEmpty(unanswered.Message));
		}

		[Fact]
		public async Task UserInfoIdentityTokenAndAuthorizeRedirectAreRead()
		{
			var manager = SystemContext.Current.AuthenticationManager;
			// This is the token the password grant echoes, which Answer accepts.
			var user = await manager.GetUserInfoAsync(_Server.Address + "userinfo", "password|client:secret|ann|");
			Assert.Equal(("42", "Ann", "ann@example.org", true), (user.Sub, user.GetName(), user.GetEmail(), user.GetEmailVerified()));
			// A rejected token gives null, not an exception.
			Assert.Null(await manager.GetUserInfoAsync(_Server.Address + "userinfo", "expired"));

			// Turns standard base64 into base64url: padding is removed and '+' and '/' become '-'
			// and '_'.
			var payload = Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"sub\":\"42\",\"amr\":[\"pwd\",\"mfa\"]}")).TrimEnd('=').Replace('+', '-').Replace('/', '_');
			// The token has a fixed header segment and an empty signature; only the claims in the
			// payload are checked.
			var token = manager.ParseIdentityTokenFromToken("eyJhbGciOiJub25lIn0." + payload + ".");
			Assert.Equal(("42", "pwd mfa"), (token.Subject, string.Join(" ", token.AuthenticationMethods)));
			// Text that is not a dotted token, and null, both give null.
			Assert.Null(manager.ParseIdentityTokenFromToken("no token"));
			Assert.Null(manager.ParseIdentityTokenFromToken(null));

			// Values are read from the fragment; with a code, an identity token and an access
			// token present, the response type is Token.
			var hybrid = manager.ParseAuthorizeResponseFromAddress("oob://localhost/wpfclient#code=c1&id_token=i1&access_token=a1&token_type=Bearer&expires_in=300&state=s1");
			Assert.Equal((AuthorizeResponseType.Token, "c1", "i1", "a1", 300L, "s1"), (hybrid.ResponseType, hybrid.Code, hybrid.IdentityToken, hybrid.AccessToken, hybrid.ExpiresIn, hybrid.State));
			var denied = manager.ParseAuthorizeResponseFromAddress("oob://localhost/wpfclient?error=access_denied");
			Assert.Equal((AuthorizeResponseType.Error, "access_denied"), (denied.ResponseType, denied.Error));
			// The context references made for TwoFactorProvider.Sms reach the query as acr_values
			// "2fa:Sms".
			var address = new Uri(manager.GetAuthenticationClient("https://sts.example.org/connect/authorize")
				.CreateAuthorizeAddress("client", "code id_token", "openid", "oob://localhost/wpfclient", "s1", "n1", "ann", AuthenticationContext.GetAuthenticationContextReferences(TwoFactorProvider.Sms), null, null, null, null, null));
			var query = System.Web.HttpUtility.ParseQueryString(address.Query);
			Assert.Equal(("client", "code id_token", "2fa:Sms", "ann"), (query["client_id"], query["response_type"], query["acr_values"], query["login_hint"]));
		}

		[Fact]
		public async Task StrategySavesTheTokenAndLogsOnWithItAgain()
		{
			// The strategy stores its token through the user storage manager, which is pointed
			// here at the temporary folder.
			SystemContext.Current.UserStorageManager = new StorageManager(new FileSystemStorage(_Folder));
			Directory.CreateDirectory(_Folder);
			var file = Path.Combine(_Folder, "token.json");
			using (var first = new Strategy(this.TokenEndpoint))
			using (var second = new Strategy(this.TokenEndpoint))
			{
				// Saving writes token.json and builds the current header from the token type and
				// access token.
				await first.SaveTokenResponseAsync(new TokenResponse { AccessToken = "stale", TokenType = "Bearer", RefreshToken = "r1", IdentityToken = "i1" });
				Assert.Equal("Bearer stale", first.CurrentAuthenticationHeader.Scheme + " " + first.CurrentAuthenticationHeader.Parameter);
				Assert.Contains("r1", File.ReadAllText(file));

				// A 401 with the stale header refreshes from the saved token and tries once more.
				var content = await SecurityManager.GetServerContentAsync(_Server.Address + "content", first);
				Assert.Equal("ann", content.UserName);
				Assert.Equal("refresh_token|client:secret|r1|", first.CurrentAuthenticationHeader.Parameter);
				Assert.Contains("r2", File.ReadAllText(file));

				// The second strategy reads the file the first one wrote, so the token is shared
				// through storage.
				await second.LoadTokenItemAsync(false);
				Assert.Equal(("r2", "i2"), (second.TokenItem.RefreshToken, second.TokenItem.IdentityToken));
				// Saving null clears the header and deletes the file.
				await first.SaveTokenResponseAsync(null);
				Assert.Null(first.CurrentAuthenticationHeader);
				Assert.False(File.Exists(file));
			}
			using (var again = new Strategy(this.TokenEndpoint))
				Assert.False(await again.LogOnAsync());
		}
	}
}
