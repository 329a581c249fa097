using System.Security.Principal;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// Reads and saves the user item of an identity.
	/// </summary>
	public interface IUserProvider
	{
		#region Public Methods

		Task<UserItem> GetUserItemAsync(IIdentity identity);
		Task<UserItem> SaveUserItemAsync(UserItem item);

		#endregion
	}
}
