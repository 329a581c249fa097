using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// Keeps the token of a client and the authentication header made from it, and gets a new
	/// one when the server refuses the current header.
	/// </summary>
	public interface IAuthenticationStrategy
	{
		#region Public Properties

		Zendenia.Net.AuthenticationHeader CurrentAuthenticationHeader { get; set; }
		TokenItem TokenItem { get; }

		#endregion

		#region Public Methods

		Task LoadAuthenticationHeaderAsync(TokenResponse tokenResponse, bool storeInFile);
		void LoadTokenItem(string content);
		void LoadTokenItem(TokenItem tokenItem);
		Task LoadTokenItemAsync(bool refresh);
		Task<bool> NewAuthenticationHeaderFromRefreshTokenAsync();
		Task<bool> NewAuthenticationHeaderFromResourceOwnerPasswordAsync(string userName, string password, string scope);

		#endregion
	}
}
