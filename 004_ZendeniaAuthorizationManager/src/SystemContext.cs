using System;
using Zendenia.AuthorizationManager.Configuration;
using Zendenia.AuthorizationManager.Model;
using Zendenia.AuthorizationManager.Net.Services.V1;
using Zendenia.AuthorizationManager.Net.Services.V1.Model;

namespace Zendenia.AuthorizationManager
{
	/// <summary>
	/// Process-wide entry point for the configuration, the data portal strategy, the data portals,
	/// the entity facades and caches of the web service's entities and the user configuration.
	/// </summary>
	public class SystemContext
	{
		#region Properties

		public static SystemContext Current { get { return _Current.Value; } }

		public IConfigurationContext ConfigurationContext { get { return _ConfigurationContext.Value; } }
		/// <summary>
		/// Chooses per call between the local and the remote data portal, and gives each its
		/// storage manager or HTTP client.
		/// </summary>
		public Zendenia.Business.IDataPortalStrategy DataPortalStrategy { get { return _DataPortalStrategy.Value; } }
		public DataPortal DataPortal { get { return _DataPortal.Value; } }
		public IDataPortalFactory LocalDataPortalFactory { get { return _LocalDataPortalFactory.Value; } }
		public IDataPortalFactory RemoteDataPortalFactory { get { return _RemoteDataPortalFactory.Value; } }
		public EntityCache EntityCache { get { return _EntityCache.Value; } }
		public EntityFacade EntityFacade { get { return _EntityFacade.Value; } }
		public Net.Services.V1.ConfigModel.EntityCache ConfigEntityCache { get { return _ConfigEntityCache.Value; } }
		public Net.Services.V1.ConfigModel.EntityFacade ConfigEntityFacade { get { return _ConfigEntityFacade.Value; } }
		/// <summary>
		/// Gets or sets the user configuration, whose server connections the client process reaches;
		/// null before one is loaded.
		/// </summary>
		public UserConfiguration UserConfiguration { get; set; }

		#endregion
		#region Fields

		private static readonly Lazy<SystemContext> _Current = new Lazy<SystemContext>(() => new SystemContext());

		private Lazy<IConfigurationContext> _ConfigurationContext = new Lazy<IConfigurationContext>(() => new ConfigurationContext());
		private Lazy<Zendenia.Business.IDataPortalStrategy> _DataPortalStrategy = new Lazy<Zendenia.Business.IDataPortalStrategy>(() => new DataPortalStrategy());
		private Lazy<DataPortal> _DataPortal = new Lazy<DataPortal>();
		private Lazy<IDataPortalFactory> _LocalDataPortalFactory = new Lazy<IDataPortalFactory>(() => new Model.Local.DataPortalFactory());
		private Lazy<IDataPortalFactory> _RemoteDataPortalFactory = new Lazy<IDataPortalFactory>(() => new Model.Remote.DataPortalFactory());
		private Lazy<EntityCache> _EntityCache = new Lazy<EntityCache>();
		private Lazy<EntityFacade> _EntityFacade = new Lazy<EntityFacade>();
		private Lazy<Net.Services.V1.ConfigModel.EntityCache> _ConfigEntityCache = new Lazy<Net.Services.V1.ConfigModel.EntityCache>();
		private Lazy<Net.Services.V1.ConfigModel.EntityFacade> _ConfigEntityFacade = new Lazy<Net.Services.V1.ConfigModel.EntityFacade>();

		#endregion
		#region Constructors

		private SystemContext()
		{
		}

		#endregion
	}
}
