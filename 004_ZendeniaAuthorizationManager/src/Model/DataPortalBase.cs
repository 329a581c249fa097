using Zendenia.AuthorizationManager.Data.Model;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model
{
	/// <summary>
	/// Represents a base class for data portals: the resource factory that creates their results, the
	/// local and the remote data portal and the generic portal and facade over the entity interfaces.
	/// </summary>
	public abstract class DataPortalBase
	{
		#region Private Fields

		private GenericDataPortal _GenericDataPortal;
		private GenericEntityFacade _GenericEntityFacade;
		private IDataPortal _LocalDataPortal;
		private IDataPortal _RemoteDataPortal;

		#endregion
		#region Public Properties

		/// <summary>
		/// Creates the entities and lists that the portal returns.
		/// </summary>
		public IResourceFactory ResourceFactory { get; private set; }
		public IDataPortalFactory LocalDataPortalFactory { get; private set; }
		public IDataPortalFactory RemoteDataPortalFactory { get; private set; }
		/// <summary>
		/// Gets the portal with the managers typed by the entity interfaces, through which the
		/// managers load related entities; a generic portal is its own.
		/// </summary>
		public GenericDataPortal GenericDataPortal
		{
			get
			{
				if (_GenericDataPortal == null)
					_GenericDataPortal = this as GenericDataPortal ?? new GenericDataPortal(this.ResourceFactory, this.LocalDataPortalFactory, this.RemoteDataPortalFactory);
				return _GenericDataPortal;
			}
		}
		/// <summary>
		/// Gets the entity managers typed by the entity interfaces over the same resource factory.
		/// </summary>
		public GenericEntityFacade GenericEntityFacade
		{
			get
			{
				if (_GenericEntityFacade == null)
					_GenericEntityFacade = new GenericEntityFacade(this.ResourceFactory);
				return _GenericEntityFacade;
			}
		}
		/// <summary>
		/// Gets the data portal created by the local data portal factory.
		/// </summary>
		public IDataPortal LocalDataPortal
		{
			get
			{
				if (_LocalDataPortal == null)
					_LocalDataPortal = this.LocalDataPortalFactory.GetDataPortal(this.ResourceFactory);
				return _LocalDataPortal;
			}
		}
		/// <summary>
		/// Gets the data portal created by the remote data portal factory.
		/// </summary>
		public IDataPortal RemoteDataPortal
		{
			get
			{
				if (_RemoteDataPortal == null)
					_RemoteDataPortal = this.RemoteDataPortalFactory.GetDataPortal(this.ResourceFactory);
				return _RemoteDataPortal;
			}
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the DataPortalBase class.
		/// </summary>
		/// <param name="resourceFactory">Creates the entities and lists that the portal returns.</param>
		/// <param name="localDataPortalFactory">Creates the portal that runs on the storage.</param>
		/// <param name="remoteDataPortalFactory">Creates the portal that runs on the web service.</param>
		protected DataPortalBase(IResourceFactory resourceFactory, IDataPortalFactory localDataPortalFactory, IDataPortalFactory remoteDataPortalFactory)
		{
			this.ResourceFactory = resourceFactory;
			this.LocalDataPortalFactory = localDataPortalFactory;
			this.RemoteDataPortalFactory = remoteDataPortalFactory;
		}

		#endregion
	}
}
