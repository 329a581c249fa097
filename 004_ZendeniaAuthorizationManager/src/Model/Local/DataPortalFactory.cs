using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.Local
{
	/// <summary>
	/// Creates the data portal that runs on the storage.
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
