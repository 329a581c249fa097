using System;
using System.Linq;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// A security management type
	/// </summary>
	public class AuthenticationStrategyManager
	{
		/// <summary>
		/// Authentication strategy
		/// </summary>
		public IAuthenticationStrategy AuthenticationStrategy { get; set; }
		/// <summary>
		/// Gets or sets a data item that represents the authentication header
		/// </summary>
		public Net.AuthenticationHeader CurrentAuthenticationHeader
		{
			// Null when no strategy is set; otherwise the strategy's own header, with no copy kept
			// here.
			get { return (this.AuthenticationStrategy == null) ? null : this.AuthenticationStrategy.CurrentAuthenticationHeader; }
			set
			{
				// Without a strategy the assigned header is discarded, so a later get still
				// returns null.
				if (this.AuthenticationStrategy == null)
					return;
				this.AuthenticationStrategy.CurrentAuthenticationHeader = value;
			}
		}
		/// <summary>
		/// Gets the token
		/// </summary>
		public TokenItem TokenItem { get { return (this.AuthenticationStrategy == null) ? null : this.AuthenticationStrategy.TokenItem; } }

		/// <summary>
		/// Loads an authentication header asynchronously.
		/// </summary>
		/// <param name="tokenResponse">A token response</param>
		/// <param name="storeInFile">Specifies whether the token has to be persisted in a file on disk</param>
		public async Task LoadAuthenticationHeaderAsync(TokenResponse tokenResponse, bool storeInFile)
		{
			// The strategy can be null, whether none was passed to the constructor or it was
			// cleared later through the public setter. In that case this completes at once and
			// loads nothing, so callers cannot tell that no header was stored.
			if (this.AuthenticationStrategy != null)
				await this.AuthenticationStrategy.LoadAuthenticationHeaderAsync(tokenResponse, storeInFile).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads an existing token
		/// </summary>
		/// <param name="content">Token JSON string</param>
		public void LoadTokenItem(string content)
		{
			// Every load method ignores its input when no strategy is set.
			if (this.AuthenticationStrategy != null)
				this.AuthenticationStrategy.LoadTokenItem(content);
		}
		/// <summary>
		/// Loads an existing token
		/// </summary>
		/// <param name="tokenItem">Token</param>
		public void LoadTokenItem(TokenItem tokenItem)
		{
			if (this.AuthenticationStrategy != null)
				this.AuthenticationStrategy.LoadTokenItem(tokenItem);
		}
		/// <summary>
		/// Loads an existing token
		/// </summary>
		/// <param name="refresh">Specifies whether to refresh the existing token</param>
		public async Task LoadTokenItemAsync(bool refresh)
		{
			if (this.AuthenticationStrategy != null)
				await this.AuthenticationStrategy.LoadTokenItemAsync(refresh).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets a new authentication header from a refresh token.
		/// </summary>
		/// <returns>true, if succeeded; otherwise false</returns>
		public async Task<bool> NewAuthenticationHeaderFromRefreshTokenAsync()
		{
			if (this.AuthenticationStrategy != null)
				return await this.AuthenticationStrategy.NewAuthenticationHeaderFromRefreshTokenAsync().ConfigureAwait(false);
			// Without a strategy this reports failure instead of throwing. A caller sees the same
			// false as a refused refresh token.
			return false;
		}
		/// <summary>
		/// Gets a new authentication header from user name and password.
		/// </summary>
		/// <param name="userName">Resource owner user name</param>
		/// <param name="password">Resource owner password</param>
		/// <param name="scope">Scope to be requested</param>
		/// <returns>true, if succeeded; otherwise false</returns>
		public async Task<bool> NewAuthenticationHeaderFromResourceOwnerPasswordAsync(string userName, string password, string scope)
		{
			if (this.AuthenticationStrategy != null)
				return await this.AuthenticationStrategy.NewAuthenticationHeaderFromResourceOwnerPasswordAsync(userName, password, scope).ConfigureAwait(false);
			// Without a strategy the credentials are never used and the result is false, the same
			// as a rejected sign-in.
			return false;
		}

		/// <summary>
		/// Initializes a new AuthenticationStrategyManager instance.
		/// </summary>
		/// <param name="authenticationStrategy">Authentication strategy</param>
		public AuthenticationStrategyManager(IAuthenticationStrategy authenticationStrategy)
		{
			// A null argument is accepted, and every member then falls back to its no-strategy
			// behaviour.
			this.AuthenticationStrategy = authenticationStrategy;
		}
		
		public override string ToString()
		{
			// This text is constant and does not describe the strategy that is actually assigned.
			return "AuthenticationStrategyManager - Zendenia.Security.IAuthenticationStrategy";
		}
	}
}
