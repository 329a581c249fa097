/*
 * Keeps an OAuth token (TokenItem) and the matching CurrentAuthenticationHeader, obtaining new
 * tokens through SecurityManager from either a refresh token or a user name and password. When
 * UseTokenFile is on and user storage exists, the token can be written to, read from or deleted
 * from a file in that storage. Every successful load is broadcast through the static
 * SecurityManager.AuthenticationHeaderChanged event. Every instance also listens to that event, so
 * instances stay in step; IsSaving stops an instance from reprocessing its own broadcast. The
 * constructor subscribes and Dispose unsubscribes, so an undisposed instance stays referenced by
 * the static event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Principal;

namespace Zendenia.Security
{
	/// <summary>Represents a IAuthenticationStrategy implementation. A derived class supplies the
	/// token endpoint and the client; without them the strategy only keeps the token.</summary>
	public class AuthenticationStrategyBase : IAuthenticationStrategy, IDisposable
	{
		#region Declarations

		/// <summary>
		/// Set to true only by the first LoadTokenItemAsync call; after that, the token file is
		/// read again only when refresh is requested.
		/// </summary>
		private bool _TokenItemIsLoaded;
		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the current authentication header.
		/// </summary>
		public Zendenia.Net.AuthenticationHeader CurrentAuthenticationHeader { get; set; }

		/// <summary>
		/// Gets or sets the token item.
		/// </summary>
		public TokenItem TokenItem { get; protected set; }

		/// <summary>
		/// Gets or sets a value indicating whether to use a token file.
		/// </summary>
		public bool UseTokenFile { get; set; }

		/// <summary>
		/// Gets or sets the oauth authority token endpoint URL.
		/// </summary>
		protected virtual string AuthorityTokenEndpoint { get; set; }

		/// <summary>
		/// Gets or sets the client id.
		/// </summary>
		protected virtual string ClientId { get; set; }

		/// <summary>
		/// Gets or sets the client sercret.
		/// </summary>
		protected virtual string ClientSecret { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the token item is loaded.
		/// </summary>
		public virtual bool TokenItemIsLoaded
		{
			get { return _TokenItemIsLoaded; }
			protected set { _TokenItemIsLoaded = value; }
		}

		#endregion
		#region Properties (Protected)

		/// <summary>
		/// Gets or sets a value indicating whether the authentication header is being saved.
		/// </summary>
		protected bool IsSaving { get; set; }

		/// <summary>
		/// Gets the token file path.
		/// </summary>
		protected virtual string TokenFilePath
		{
			// Relative path inside user storage, which derived classes may override; a blank value
			// makes LoadAuthenticationHeaderAsync skip its file step.
			get { return "token.json"; }
		}

		#endregion
		#region Events
		#endregion
		#region Constructors

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public AuthenticationStrategyBase() : this(true)
		{
		} //AuthenticationStrategyBase

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="useTokenFile">Value indicating whether to use a token file.</param>
		public AuthenticationStrategyBase(bool useTokenFile)
		{
			this.UseTokenFile = useTokenFile;

			// The static event keeps a reference to this instance until Dispose removes the
			// handler.
			SecurityManager.AuthenticationHeaderChanged += OnAuthenticationHeaderChanged;
		} //AuthenticationStrategyBase

		#endregion
		#region Methods

		/// <summary>
		/// Disposes of the object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		} //Dispose

		/// <summary>
		/// Disposes of the object.
		/// </summary>
		/// <param name="disposing">Indicates whether it is disposing.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The handler is detached only on explicit disposal, because there is no finalizer
				// path that passes false.
				SecurityManager.AuthenticationHeaderChanged -= OnAuthenticationHeaderChanged;
			}
		} //Dispose

		/// <summary>
		/// Gets the token file path.
		/// </summary>
		public virtual async Task<string> GetTokenFilePathAsync()
		{
			// Returns the full storage path only when the file feature is on and the file exists;
			// a missing file, missing storage or any storage exception all give null.
			if (this.UseTokenFile && (SystemContext.Current.UserStorageManager != null))
			{
				try
				{
					bool result = await SystemContext.Current.UserStorageManager.FileExistsAsync(this.TokenFilePath)
						.ConfigureAwait(false);
					if (result)
						return SystemContext.Current.UserStorageManager.GetPath(this.TokenFilePath);
				}
				catch (Exception)
				{
					return null;
				}
			}
			return null;
		} //GetTokenFilePathAsync

		/// <summary>
		/// Loads authentication header.
		/// </summary>
		/// <param name="tokenResponse">Contains the token response.</param>
		protected virtual void LoadAuthenticationHeader(TokenResponse tokenResponse)
		{
			// A response updates the existing TokenItem in place or creates one, then builds the
			// header from it; for example, TokenType "Bearer" and AccessToken "abc" give Scheme
			// "Bearer" and Parameter "abc".
			if (tokenResponse != null)
			{
				if (TokenItem != null)
					TokenItem.Import(tokenResponse);
				else
					TokenItem = Zendenia.Security.TokenItem.Create(tokenResponse);

				this.CurrentAuthenticationHeader = new Net.AuthenticationHeader
				{
					Scheme = tokenResponse.TokenType,
					Parameter = tokenResponse.AccessToken,
				};
			}
			else
			{
				// An empty TokenItem rather than null keeps later reads such as
				// TokenItem.RefreshToken from dereferencing null.
				TokenItem = new TokenItem();
				this.CurrentAuthenticationHeader = null;
			}
		} //LoadAuthenticationHeader

		/// <summary>
		/// Loads authentication header.
		/// </summary>
		/// <param name="tokenResponse">Contains the token response.</param>
		public async Task LoadAuthenticationHeaderAsync(TokenResponse tokenResponse, bool storeInFile)
		{
			// The cast selects the protected bool? overload; without it, overload resolution would
			// pick this same method and recurse forever.
			await LoadAuthenticationHeaderAsync(tokenResponse, (bool?)storeInFile).ConfigureAwait(false);
		} //LoadAuthenticationHeaderAsync

		/// <summary>
		/// Loads authentication header.
		/// </summary>
		/// <param name="tokenResponse">Contains the token response.</param>
		protected virtual async Task LoadAuthenticationHeaderAsync(TokenResponse tokenResponse, bool? storeInFile)
		{
			LoadAuthenticationHeader(tokenResponse);

			if ((this.UseTokenFile) && (!string.IsNullOrWhiteSpace(this.TokenFilePath)) && (SystemContext.Current.UserStorageManager != null))
			{
				// true writes the serialized TokenItem, false deletes any existing file, and null
				// rewrites the file only if one already exists, so a refresh keeps a saved token
				// current without creating a file nobody asked for.
				if (storeInFile == true)
				{
					var content = Serialization.SerializerManager.Current.SerializeObject(this.TokenItem);
					await SystemContext.Current.UserStorageManager.WriteAllTextAsync(this.TokenFilePath, content)
						.ConfigureAwait(false);
				}
				else if (storeInFile == false)
				{
					if (await SystemContext.Current.UserStorageManager.FileExistsAsync(this.TokenFilePath)
						.ConfigureAwait(false))
					{
						await SystemContext.Current.UserStorageManager.DeleteFileAsync(this.TokenFilePath)
							.ConfigureAwait(false);
					}
				}
				else if (await SystemContext.Current.UserStorageManager.FileExistsAsync(this.TokenFilePath)
					.ConfigureAwait(false))
				{
					storeInFile = true;
					var content = Serialization.SerializerManager.Current.SerializeObject(this.TokenItem);
					await SystemContext.Current.UserStorageManager.WriteAllTextAsync(this.TokenFilePath, content)
						.ConfigureAwait(false);
				}
			}

			// Only a real response is broadcast; IsSaving is raised around the call so this
			// instance's own handler ignores the event it triggers.
			if (tokenResponse != null)
			{
				IsSaving = true;
				SecurityManager.OnAuthenticationHeaderChanged(tokenResponse);
				IsSaving = false;
			}
		} //LoadAuthenticationHeaderAsync

		/// <summary>
		/// Loads the token item.
		/// </summary>
		/// <param name="content">Contains the data.</param>
		public void LoadTokenItem(string content)
		{
			// Malformed or null content falls back to null, which the overload below turns into an
			// empty TokenItem.
			var tokenItem = Serialization.SerializerManager.Current.TryDeserialize<TokenItem>(content, () => 
			{
				return null;
			});
			LoadTokenItem(tokenItem);
		} //LoadTokenItem
		
		/// <summary>
		/// Loads the token item.
		/// </summary>
		/// <param name="tokenItem">Contains the data.</param>
		public void LoadTokenItem(TokenItem tokenItem)
		{
			// After this call TokenItem is never null.
			if (tokenItem == null)
				tokenItem = new TokenItem();
			this.TokenItem = tokenItem;
		} //LoadTokenItem

		/// <summary>
		/// Loads the token item.
		/// </summary>
		/// <param name="refresh">Contains the data.</param>
		public virtual async Task LoadTokenItemAsync(bool refresh)
		{
			// The first call always reads the file, whatever refresh says; later calls reread it
			// only when refresh is true, otherwise they just guarantee a non-null TokenItem.
			if (!this.TokenItemIsLoaded)
			{
				var content = await ReadTokenFileAsync().ConfigureAwait(false);
				LoadTokenItem(content);
				this.TokenItemIsLoaded = true;
			}
			else if (refresh)
			{
				var content = await ReadTokenFileAsync().ConfigureAwait(false);
				LoadTokenItem(content);
			}
			else
			{
				//If not loaded.
				if (this.TokenItem == null)
					this.TokenItem = new TokenItem();
			}
		} //LoadTokenItemAsync

		/// <summary>
		/// Logs on silently with the refresh token of the token file.
		/// </summary>
		/// <returns>true, if a new authentication header was obtained; otherwise false.</returns>
		public virtual async Task<bool> LogOnAsync()
		{
			// Loading without refresh reuses an already loaded token, so only the first logon
			// reads the file before the refresh-token exchange.
			await LoadTokenItemAsync(false).ConfigureAwait(false);
			return await NewAuthenticationHeaderFromRefreshTokenAsync().ConfigureAwait(false);
		} //LogOnAsync

		/// <summary>
		/// Loads the authentication header from a token response and keeps the token in the token
		/// file; null clears the header and deletes the file.
		/// </summary>
		/// <param name="tokenResponse">Contains the token response.</param>
		public async Task SaveTokenResponseAsync(TokenResponse tokenResponse)
		{
			// A non-null response passes true, so the token is written to the file and broadcast.
			// Null passes false, so the header is cleared, the file is deleted and nothing is
			// broadcast.
			await LoadAuthenticationHeaderAsync(tokenResponse, tokenResponse != null).ConfigureAwait(false);
		} //SaveTokenResponseAsync

		/// <summary>
		/// Indicates whether new authentication header is available from refresh token.
		/// </summary>
		public virtual async Task<bool> NewAuthenticationHeaderFromRefreshTokenAsync()
		{
			// Ensures TokenItem exists before its RefreshToken is read below.
			if (this.TokenItem == null)
				await LoadTokenItemAsync(false).ConfigureAwait(false);
			TokenResponse tokenResponse;
			// Any exception from the token request counts as failure: the method returns false and
			// leaves the current header and TokenItem unchanged.
			try
			{
				tokenResponse = await SecurityManager.GetTokenResponseFromRefreshTokenAsync(
					this.AuthorityTokenEndpoint, this.ClientId, this.ClientSecret, this.TokenItem.RefreshToken, null, System.Threading.CancellationToken.None).ConfigureAwait(false);
			}
			catch
			{
				tokenResponse = null;
			}
			if (tokenResponse != null)
			{
				// Passing null for storeInFile updates the token file only if a previous save
				// created it.
				await LoadAuthenticationHeaderAsync(tokenResponse, null).ConfigureAwait(false);
				return true;
			}
			else
				return false;
		} //NewAuthenticationHeaderFromRefreshTokenAsync

		/// <summary>
		/// Indicates whether new authentication header is available from resource owner password.
		/// </summary>
		/// <param name="userName">Contains the user name.</param>
		/// <param name="password">Contains the password.</param>
		/// <param name="scope">Contains the scope.</param>
		public virtual async Task<bool> NewAuthenticationHeaderFromResourceOwnerPasswordAsync(string userName, string password, string scope)
		{
			TokenResponse tokenResponse;
			// Failures are swallowed the same way as in the refresh-token path, so callers see
			// only true or false.
			try
			{
				tokenResponse = await SecurityManager.GetTokenResponseFromResourceOwnerPasswordAsync(
					this.AuthorityTokenEndpoint, this.ClientId, this.ClientSecret, userName, password, scope, null, System.Threading.CancellationToken.None).ConfigureAwait(false);
			}
			catch
			{
				tokenResponse = null;
			}
			if (tokenResponse != null)
			{
				await LoadAuthenticationHeaderAsync(tokenResponse, null).ConfigureAwait(false);
				return true;
			}
			else
				return false;
		} //NewAuthenticationHeaderFromResourceOwnerPasswordAsync

		/// <summary>
		/// Reads the file.
		/// </summary>
		public virtual async Task<string> ReadTokenFileAsync()
		{
			// Returns null when the file feature is off, storage is absent, the file is missing or
			// reading throws; LoadTokenItem(string) turns that null into an empty TokenItem.
			if (this.UseTokenFile && (SystemContext.Current.UserStorageManager != null))
			{
				try
				{
					bool result = await SystemContext.Current.UserStorageManager.FileExistsAsync(this.TokenFilePath)
						.ConfigureAwait(false);
					if (result)
					{
						return await SystemContext.Current.UserStorageManager.ReadAllTextAsync(this.TokenFilePath)
							.ConfigureAwait(false);
					}
				}
				catch (Exception)
				{
					return null;
				}
			}
			return null;
		} //ReadTokenFileAsync

		/// <summary>
		/// Event handler for after the authentication header is changed.
		/// </summary>
		/// <param name="sender">Contains the event source.</param>
		/// <param name="e">Contains the event data.</param>
		protected virtual void OnAuthenticationHeaderChanged(object sender, TokenResponseEventArgs e)
		{
			// Skips events raised by this instance's own save. Events from other instances reload
			// the header, and an event without a response resets TokenItem and clears the header.
			if (IsSaving)
				return;

			LoadAuthenticationHeader(e?.TokenResponse);
		} //OnAuthenticationHeaderChanged

		#endregion
	}
}
