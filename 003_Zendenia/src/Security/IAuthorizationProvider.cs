using System.Security.Principal;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// Decides over resource items for a principal and lists the items it grants.
	/// </summary>
	public interface IAuthorizationProvider
	{
		#region Public Methods

		AuthorizeResult GetAuthorizeResult(IPrincipal principal, ResourceItemCollection items);
		Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, ResourceItemCollection items);
		Task<ResourceItemCollection> GetSystemResourceItemsAsync();
		Task<ResourceItemCollection> GetResourceItemsAsync(IPrincipal principal);

		#endregion
	}
}
