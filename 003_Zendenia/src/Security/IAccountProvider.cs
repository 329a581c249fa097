using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// Account services of the identity server.
	/// </summary>
	public interface IAccountProvider
	{
		#region Public Methods

		Task SendResetPasswordEmailAsync(string email);

		#endregion
	}
}
