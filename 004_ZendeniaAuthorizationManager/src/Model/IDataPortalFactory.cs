using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model
{
	public interface IDataPortalFactory
	{
		/// <summary>
		/// Builds a portal that creates its results with the given resource factory.
		/// </summary>
		IDataPortal GetDataPortal(IResourceFactory resourceFactory);
	}
}
