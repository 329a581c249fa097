/*
 * Serves as the base for data portal managers. It keeps the ResourceManager passed to its
 * constructor and builds four collaborators from it on first read: the generic data portal, the
 * entity facade, and the local and remote portals. Each is created at most once per instance and
 * then reused, so all callers of an instance share them.
 */
using Zendenia.Business;
using Zendenia.LogManager.Data.Model;

namespace Zendenia.LogManager.Model
{
	/// <summary>
	/// REpresents a base class for data portals.
	/// </summary>
	public abstract class DataPortalBase : IDataPortalManager
	{
		#region Private Fields

		private GenericDataPortal _GenericDataPortal;
		private GenericEntityFacade _GenericEntityFacade;
		private IDataPortal _LocalDataPortal;
		private IDataPortal _RemoteDataPortal;
		#endregion
		#region Public Properties

		/// <summary>
		/// Provides access to entity managers and fatory objects. Ensures object reuse and lazy instantiation.
		/// </summary>
		public Zendenia.LogManager.Data.Model.IResourceManager ResourceManager { get; private set; }
		/// <summary>
		/// Contains methods for handling fetch, save, create, delete and custom operations.
		/// </summary>
		public GenericDataPortal GenericDataPortal
		{
			get
			{
				// Created from the same ResourceManager as the facade, so both work with the same
				// registered factories.
				if (_GenericDataPortal == null) _GenericDataPortal = new GenericDataPortal(ResourceManager);
				return _GenericDataPortal;
			}
		}
		/// <summary>
		/// Provides access to entity managers and fatory objects. Ensures object reuse and lazy instantiation.
		/// </summary>
		public GenericEntityFacade GenericEntityFacade
		{
			get
			{
				if (_GenericEntityFacade == null) _GenericEntityFacade = new GenericEntityFacade(ResourceManager);
				return _GenericEntityFacade;
			}
		}
		/// <summary>
		/// Contains the data portal created by the local data portal factory.
		/// </summary>
		public IDataPortal LocalDataPortal
		{
			get
			{
				// The local and remote factories are read from SystemContext.Current only at first
				// access. The portal cached then stays in use even if the current context later
				// changes.
				if (_LocalDataPortal == null) _LocalDataPortal = SystemContext.Current.LocalDataPortalFactory.GetDataPortal(ResourceManager);
				return _LocalDataPortal;
			}
		}
		/// <summary>
		/// Contains the data portal created by the remote data portal factory.
		/// </summary>
		public IDataPortal RemoteDataPortal
		{
			get
			{
				if (_RemoteDataPortal == null) _RemoteDataPortal = SystemContext.Current.RemoteDataPortalFactory.GetDataPortal(ResourceManager);
				return _RemoteDataPortal;
			}
		}
		#endregion
		#region Constructors

		/// <summary>
		/// Initialize a new instance of the DataPortalBase class.
		/// </summary>
		/// <param name="resourceManager">An object containing registered factory objects.</param>
		protected DataPortalBase(Zendenia.LogManager.Data.Model.IResourceManager resourceManager)
		{
			this.ResourceManager = resourceManager;
		}
		#endregion
	}
}
