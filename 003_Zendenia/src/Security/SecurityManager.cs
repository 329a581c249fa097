/*
 * Builds ServerContent objects, obtains OAuth-style token responses and raises a static event when
 * a new token response arrives. Local ServerContent is either created with defaults or filled by
 * several loaders that run at the same time, each writing its own property. The provider, if
 * given, initializes the item only after those loaders finish. Remote ServerContent is fetched
 * over HTTP, and a 401 triggers one refresh-token attempt and one retry. All service access goes
 * through SystemContext.Current, so it must be set up before any method here is called.
 */
using Newtonsoft.Json;
using Zendenia.Data;
using Zendenia.Net;
using Zendenia.Reflection;
using Zendenia.Security;
using Zendenia.Serialization;
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	public static class SecurityManager
	{
		#region Events

		public static event EventHandler<TokenResponseEventArgs> AuthenticationHeaderChanged;

		#endregion

		#region Methods

		/// <summary>
		/// The code manager builds the provider from the factory type name and context. When it
		/// yields no instance, the method returns null instead of a manager.
		/// </summary>
		public static async Task<AuthorizationManager> CreateAuthorizationManagerAsync(string factoryTypeName, string context)
		{
			var item = new InstanceItem();
			item.FactoryTypeName = factoryTypeName;
			item.Context = context;
			var authorizationProvider = await SystemContext.Current.CodeManager.CreateInstanceAsync<IAuthorizationProvider>(item).ConfigureAwait(false);
			if (authorizationProvider != null)
				return new AuthorizationManager(authorizationProvider);
			else
				return null;
		}
		/// <summary>
		/// Builds the content locally with no service calls. The user is marked Valid, and one
		/// Public resource item is added with every other field null. CreatedTime and UpdatedTime
		/// come from two separate UtcNow reads, so they can differ slightly.
		/// </summary>
		public static ServerContent CreateServerContent(string name)
		{
			var item = new ServerContent();
			item.Parameters = new ParameterCollection();
			item.ResourceItems = new ResourceItemCollection();
			item.UserInfo = new UserInfo();

			item.UserItem = new UserItem();
			item.UserItem.UserStatus = IdentityStatus.Valid;
			item.UserItem.UserStatusReasonPhrase = null;
			item.UserItem.Name = name;
			item.UserItem.Context = null;
			item.UserItem.CreatedTime = DateTime.UtcNow;
			item.UserItem.UpdatedTime = DateTime.UtcNow;

			item.ResourceItems.Add(null, null, null, null, null, ResourceItemAccessLevel.Public);

			item.UserInfo.SetName(name);

			return item;
		}

		/// <summary>
		/// Passes no endpoint, token or provider, and passes loadUserInfo as false, so this
		/// overload never loads user info or parameters.
		/// </summary>
		public static async Task<ServerContent> GetServerContentAsync(IIdentity identity, bool loadResourceItem, bool loadUserItem)
		{
			return await GetServerContentAsync(identity, null, null, loadResourceItem, false, loadUserItem).ConfigureAwait(false);
		}
		public static async Task<ServerContent> GetServerContentAsync(IIdentity identity, string authorityUserInfoEndpoint, string accessToken, bool loadResourceItem, bool loadUserInfo, bool loadUserItem)
		{
			return await GetServerContentAsync(identity, authorityUserInfoEndpoint, accessToken, loadResourceItem, loadUserInfo, loadUserItem, null).ConfigureAwait(false);
		}
		/// <summary>
		/// For example, with no provider and loadResourceItem and loadUserItem true, only two tasks
		/// run. User info loads only when the flag is set and both the endpoint and the token are
		/// non-blank. Each loader assigns a different property of item, so running them together
		/// does not overwrite results.
		/// </summary>
		public static async Task<ServerContent> GetServerContentAsync(IIdentity identity, string authorityUserInfoEndpoint, string accessToken, bool loadResourceItem, bool loadUserInfo, bool loadUserItem, IServerContentProvider provider)
		{
			var item = new ServerContent();
			var parent = new List<Task>();

			if (provider != null)
				parent.Add(LoadParametersAsync(item, identity, provider));
			if (loadResourceItem)
				parent.Add(LoadResourceItemsAsync(item));
			if (loadUserInfo && !string.IsNullOrWhiteSpace(authorityUserInfoEndpoint) && !string.IsNullOrWhiteSpace(accessToken))
				parent.Add(LoadUserInfoAsync(item, authorityUserInfoEndpoint, accessToken));
			if (loadUserItem)
				parent.Add(LoadUserItemAsync(item, identity));

			// An empty list completes at once. If any loader throws, the exception surfaces here
			// and provider initialization is skipped.
			await Task.WhenAll(parent).ConfigureAwait(false);

			// Initialization runs after all loads so the provider sees the filled item.
			if (provider != null)
				await provider.InitializeAsync(item, identity).ConfigureAwait(false);

			return item;
		}

		public static async Task<ServerContent> GetServerContentAsync(string address, IAuthenticationStrategy authenticationStrategy)
		{
			// The header is read from the strategy once, when the client is requested. With a null
			// strategy, no header is set.
			var httpSettings = new HttpClientSettings();
			if (authenticationStrategy != null)
				httpSettings.AuthenticationHeader = authenticationStrategy.CurrentAuthenticationHeader;
			var client = SystemContext.Current.HttpClientFactory.GetHttpClient(httpSettings);

			return await GetServerContentAsync(address, authenticationStrategy, client).ConfigureAwait(false);
		}
		/// <summary>
		/// Retries at most once. If the refresh fails or leaves no header, the original 401
		/// response is still passed on for resolving. After a successful refresh, the new header
		/// stays on the client for later calls.
		/// </summary>
		public static async Task<ServerContent> GetServerContentAsync(string address, IAuthenticationStrategy authenticationStrategy, IHttpClient client)
		{
			HttpResponse response;
			if (client == null)
				throw new ArgumentNullException(nameof(client));
			response = await client.GetAsync(address).ConfigureAwait(false);
			if ((int)response.StatusCode == 401 && authenticationStrategy != null)
			{
				if (await authenticationStrategy.NewAuthenticationHeaderFromRefreshTokenAsync().ConfigureAwait(false) == true)
				{
					client.AuthenticationHeader = authenticationStrategy.CurrentAuthenticationHeader;
					if (client.AuthenticationHeader != null)
					{
						response = await client.GetAsync(address).ConfigureAwait(false);
					}
				}
			}
			return await response.GetContentResolvedAsync<ServerContent>().ConfigureAwait(false);
		}

		/// <summary>
		/// A blank scope returns null without contacting the token endpoint. A failed request
		/// throws through EnsureSuccess.
		/// </summary>
		public static async Task<TokenResponse> GetTokenResponseFromClientCredentialsAsync(string authorityTokenEndpoint, string clientId, string clientSecret, string scope, Dictionary<string, string> additionalValues, CancellationToken cancellationToken)
		{
			if (string.IsNullOrWhiteSpace(scope))
				return null;
			var item = await SystemContext.Current.AuthenticationManager.GetAuthenticationClient(authorityTokenEndpoint, clientId, clientSecret).RequestClientCredentialsAsync(scope, additionalValues, cancellationToken).ConfigureAwait(false);
			EnsureSuccess(item);
			return item;
		}
		/// <summary>
		/// A blank authorization code returns null without a request. The redirect address and code
		/// verifier are passed through unchanged.
		/// </summary>
		public static async Task<TokenResponse> GetTokenResponseFromCodeAsync(string authorityTokenEndpoint, string clientId, string clientSecret, string code, string redirectAddress, string codeVerifier, Dictionary<string, string> additionalValues, CancellationToken cancellationToken)
		{
			if (string.IsNullOrWhiteSpace(code))
				return null;
			var item = await SystemContext.Current.AuthenticationManager.GetAuthenticationClient(authorityTokenEndpoint, clientId, clientSecret).RequestAuthorizationCodeAsync(code, redirectAddress, codeVerifier, additionalValues, cancellationToken).ConfigureAwait(false);
			EnsureSuccess(item);
			return item;
		}
		/// <summary>
		/// A blank refresh token returns null instead of requesting, so callers must handle null as
		/// well as exceptions.
		/// </summary>
		public static async Task<TokenResponse> GetTokenResponseFromRefreshTokenAsync(string authorityTokenEndpoint, string clientId, string clientSecret, string refreshToken, Dictionary<string, string> additionalValues, CancellationToken cancellationToken)
		{
			if (string.IsNullOrWhiteSpace(refreshToken))
				return null;
			var item = await SystemContext.Current.AuthenticationManager.GetAuthenticationClient(authorityTokenEndpoint, clientId, clientSecret).RequestRefreshTokenAsync(refreshToken, additionalValues, cancellationToken).ConfigureAwait(false);
			EnsureSuccess(item);
			return item;
		}
		/// <summary>
		/// Only the user name is checked for blank. The password and scope are passed as given.
		/// </summary>
		public static async Task<TokenResponse> GetTokenResponseFromResourceOwnerPasswordAsync(string authorityTokenEndpoint, string clientId, string clientSecret, string userName, string password, string scope, Dictionary<string, string> additionalValues, CancellationToken cancellationToken)
		{
			if (string.IsNullOrWhiteSpace(userName))
				return null;
			var item = await SystemContext.Current.AuthenticationManager.GetAuthenticationClient(authorityTokenEndpoint, clientId, clientSecret).RequestResourceOwnerPasswordAsync(userName, password, scope, additionalValues, cancellationToken).ConfigureAwait(false);
			EnsureSuccess(item);
			return item;
		}

		/// <summary>
		/// A null token response raises nothing. Otherwise the response is wrapped in event args.
		/// </summary>
		public static void OnAuthenticationHeaderChanged(TokenResponse tokenResponse)
		{
			if (tokenResponse == null)
				return;
			OnAuthenticationHeaderChanged(new TokenResponseEventArgs(tokenResponse));
		}

		#endregion

		#region Private Methods

		private static void OnAuthenticationHeaderChanged(TokenResponseEventArgs args)
		{
			// The event is static, so handlers receive null as the sender.
			if (AuthenticationHeaderChanged != null)
				AuthenticationHeaderChanged(null, args);
		}
		/// <summary>
		/// HTTP-level failure is checked first using the response's status code and reason. A
		/// protocol-level error then throws HttpException carrying the error text.
		/// </summary>
		private static void EnsureSuccess(TokenResponse tokenResponse)
		{
			HttpResponse.EnsureSuccessStatusCode(tokenResponse.HttpErrorStatusCode, tokenResponse.HttpErrorReason, tokenResponse.IsHttpError);
			if (tokenResponse.IsError)
				throw new HttpException(tokenResponse.Error);
		}

		/// <summary>
		/// Creates the collection if it is missing and appends the provider's parameters to any
		/// that are already there.
		/// </summary>
		private static async Task LoadParametersAsync(ServerContent item, IIdentity identity, IServerContentProvider provider)
		{
			var parameters = await provider.GetParametersAsync(identity).ConfigureAwait(false);
			if (item.Parameters == null)
				item.Parameters = new ParameterCollection();
			item.Parameters.AddRange(parameters);
		}
		private static async Task LoadResourceItemsAsync(ServerContent item)
		{
			// Replaces ResourceItems with the authorization manager's collection as a whole.
			var resourceItems = await SystemContext.Current.AuthorizationManager.GetResourceItemsAsync().ConfigureAwait(false);
			item.ResourceItems = resourceItems;
		}
		private static async Task LoadUserInfoAsync(ServerContent item, string authorityUserInfoEndpoint, string accessToken)
		{
			// Assigns whatever the authentication manager returns for this endpoint and access
			// token.
			var userInfo = await SystemContext.Current.AuthenticationManager.GetUserInfoAsync(authorityUserInfoEndpoint, accessToken).ConfigureAwait(false);
			item.UserInfo = userInfo;
		}
		private static async Task LoadUserItemAsync(ServerContent item, IIdentity identity)
		{
			// The user item is looked up from the identity and replaces any existing one.
			var userItem = await SystemContext.Current.UserManager.GetUserItemAsync(identity).ConfigureAwait(false);
			item.UserItem = userItem;
		}

		#endregion
	}
}
