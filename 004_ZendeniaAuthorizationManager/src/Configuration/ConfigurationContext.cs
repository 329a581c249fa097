using System;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Model;

namespace Zendenia.AuthorizationManager.Configuration
{
	/// <summary>
	/// The connections and default settings that the data portal strategy reads.
	/// </summary>
	public class ConfigurationContext : IConfigurationContext
	{
		#region Properties

		public IServerConnection WorkerServerConnection { get; set; }
		public IServerConnection MasterServerConnection { get; set; }
		/// <summary>
		/// Gets the settings of the transaction scope that the local portal opens; null on Mono,
		/// which runs the portal without a transaction.
		/// </summary>
		public Zendenia.Data.TransactionSettings DefaultTransactionSettings { get; } = GetTransactionSettings();
		public Zendenia.Net.HttpClientSettings DefaultHttpClientSettings { get; } = new Zendenia.Net.HttpClientSettings();
		public string DefaultStorageManagerContext { get; set; }
		/// <summary>
		/// Gets or sets the factory of the storage managers; by default the one the service locator
		/// gives for the interface, else the Entity Framework storage by type name.
		/// </summary>
		public IStorageManagerFactory DefaultStorageManagerFactory
		{
			get
			{
				if (_DefaultStorageManagerFactory == null)
					_DefaultStorageManagerFactory = Zendenia.SystemContext.Current.CodeManager.CreateInstance<IStorageManagerFactory>(new[] { "Zendenia.AuthorizationManager.Data.Entity.Model.StorageManagerFactory,Zendenia.AuthorizationManager.Data.Entity" });
				return _DefaultStorageManagerFactory;
			}
			set { _DefaultStorageManagerFactory = value; }
		}
		private IStorageManagerFactory _DefaultStorageManagerFactory;

		#endregion
		#region Private Methods

		/// <summary>
		/// The local portal awaits the storage inside its transaction scope, so the scope must flow
		/// across awaits, which Mono's does not (as in LogManager).
		/// </summary>
		private static Zendenia.Data.TransactionSettings GetTransactionSettings()
		{
			if (Type.GetType("Mono.Runtime") != null)
				return null;
			return new Zendenia.Data.TransactionSettings();
		}

		#endregion
	}
}
