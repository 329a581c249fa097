using System.Security.Principal;
using System.Threading.Tasks;
using Zendenia.Data;

namespace Zendenia.Security
{
	/// <summary>
	/// Adds an application's parameters to the server content of an identity and completes it.
	/// </summary>
	public interface IServerContentProvider
	{
		#region Public Methods

		Task<ParameterCollection> GetParametersAsync(IIdentity identity);
		Task InitializeAsync(ServerContent item, IIdentity identity);

		#endregion
	}
}
