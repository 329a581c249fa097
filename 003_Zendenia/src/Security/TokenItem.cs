/*
 * Keeps an identity token and a refresh token taken from a TokenResponse, either by copying both
 * into a new item or by updating an existing item.
 */
namespace Zendenia.Security
{
	public class TokenItem
	{
		public string IdentityToken { get; set; }
		public string RefreshToken { get; set; }

		public void Import(TokenResponse tokenResponse)
		{
			if (tokenResponse == null)
				return;
			// The refresh token is always overwritten, even with null, while the identity token is
			// replaced only when the response carries a non-blank one.
			this.RefreshToken = tokenResponse.RefreshToken;
			if (!string.IsNullOrWhiteSpace(tokenResponse.IdentityToken))
				this.IdentityToken = tokenResponse.IdentityToken;
		}

		public static TokenItem Create(TokenResponse tokenResponse)
		{
			if (tokenResponse == null)
				return null;
			else
				return new TokenItem()
				{
					IdentityToken = tokenResponse.IdentityToken,
					RefreshToken = tokenResponse.RefreshToken
				};
		}
	}
}
