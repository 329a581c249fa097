namespace Zendenia.Web.IO
{
	/// <summary>
	/// A file store that the routes name by StoreId; its files lie below RootPath.
	/// </summary>
	public class Store
	{
		#region Properties

		/// <summary>Gets or sets the identifier of the store in the route.</summary>
		public string StoreId { get; set; }
		/// <summary>Gets or sets the root of the store in the underlying file system.</summary>
		public string RootPath { get; set; }
		/// <summary>Gets or sets the store's own authorization manager; null to use the file system context's.</summary>
		public Zendenia.Security.AuthorizationManager AuthorizationManager { get; set; }

		#endregion
		#region Methods

		public Zendenia.Security.AuthorizationManager GetAuthorizationManager()
		{
			if (this.AuthorizationManager != null)
				return this.AuthorizationManager;
			return SystemContext.Current.FileSystemContext.AuthorizationManager;
		}
		public override string ToString()
		{
			return this.StoreId;
		}

		#endregion
	}
}
