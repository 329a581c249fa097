using System;
using System.Threading.Tasks;
using Zendenia.IO;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// The stores of the file system service and the factory that creates their storages.
	/// </summary>
	public class FileSystemContext : IServiceManager
	{
		#region Properties

		/// <summary>Gets or sets the authorization manager of the stores; null to use Zendenia.SystemContext's.</summary>
		public Zendenia.Security.AuthorizationManager AuthorizationManager
		{
			get
			{
				if (this._AuthorizationManager != null)
					return this._AuthorizationManager;
				return Zendenia.SystemContext.Current.AuthorizationManager;
			}
			set { this._AuthorizationManager = value; }
		}
		/// <summary>Gets or sets the factory of the stores' storages; by default the local file system.</summary>
		public IStorageFactory StorageFactory { get; set; }
		public StoreCollection Stores { get; private set; }

		#endregion
		#region Methods

		/// <summary>
		/// Gets the store with the specified identifier; an unknown store is an argument error.
		/// </summary>
		public Store GetStore(string storeId)
		{
			if (storeId == null || !this.Stores.Contains(storeId))
				throw new ArgumentException($"Unknown store {storeId}", nameof(storeId));
			return this.Stores[storeId];
		}
		public async Task<IStorage> GetStorageAsync(string storeId)
		{
			return await this.GetStorageAsync(this.GetStore(storeId));
		}
		public async Task<IStorage> GetStorageAsync(Store store)
		{
			return await this.StorageFactory.CreateAsync(store);
		}
		/// <summary>
		/// Adds the stores of the context, a JSON list such as [{"StoreId":"Main","RootPath":"/srv/files"}].
		/// </summary>
		public Task InitializeAsync(string context)
		{
			var stores = Zendenia.Serialization.SerializerManager.Current.Deserialize<StoreCollection>(context);
			if (stores != null)
			{
				foreach (var store in stores)
					this.Stores.Add(store);
			}
			return Task.FromResult(0);
		}

		#endregion
		#region Constructors

		public FileSystemContext()
		{
			this.Stores = new StoreCollection();
			this.StorageFactory = new FileSystemStorageFactory();
		}

		#endregion
		#region Data members

		private Zendenia.Security.AuthorizationManager _AuthorizationManager;

		#endregion
	}
}
