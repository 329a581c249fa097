using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// Keeps the user's last log-on answers (user name, remember me).
	/// </summary>
	public interface IUserResponseStrategy
	{
		#region Public Properties

		string CurrentUserResponse { get; }

		#endregion

		#region Public Methods

		Task LoadUserResponseAsync();
		Task LoadUserResponseAsync(string userResponse, bool storeInFile);

		#endregion
	}
}
