using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.Remote
{
	/// <summary>
	/// Creates the data portal that calls the web service.
	/// </summary>
	public sealed class DataPortalFactory : IDataPortalFactory
	{
		#region Public Methods

		public IDataPortal GetDataPortal(IResourceFactory resourceFactory)
		{
			return new DataPortal(resourceFactory);
		}

		#endregion
	}
}
