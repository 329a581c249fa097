/*
 * Implements IDataPortal for in-process use. One resource factory both creates the returned
 * entities and feeds a new GenericEntityFacade. Each entity gets an EntityManager built with its
 * name, this portal and two selectors. All properties are set once in the constructor and are not
 * reassigned after it, so the managers and the facade live as long as the portal.
 */
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.AuthorizationManager.Model.DataPortalManagers;
using Zendenia.AuthorizationManager.Model.Local.DataPortalManagers;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.Local
{
	/// <summary>
	/// The data portal that runs the operations on the storage that the data portal strategy gives,
	/// within its transaction scope; the results are created by the resource factory.
	/// </summary>
	public sealed class DataPortal : IDataPortal
	{
		#region Public Properties

		/// <summary>
		/// This is the factory given to the constructor; the facade is built from it too, so both
		/// create entities alike.
		/// </summary>
		public IResourceFactory ResourceFactory { get; private set; }
		/// <summary>
		/// Built once from ResourceFactory; every manager receives this portal, through which the
		/// facade can be reached.
		/// </summary>
		public Data.Model.GenericEntityFacade GenericEntityFacade { get; private set; }
		public IDataPortalManager<IAuthorizationScope, AuthorizationScopeField, AuthorizationScopeRelation> AuthorizationScopeManager { get; private set; }
		public IDataPortalManager<IAuthorizationScopeExport, AuthorizationScopeExportField, AuthorizationScopeExportRelation> AuthorizationScopeExportManager { get; private set; }
		public IDataPortalManager<IAuthorizationScopeResourceAction, AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> AuthorizationScopeResourceActionManager { get; private set; }
		public IDataPortalManager<IAuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation> AuthorizationScopeResourceActionClaimManager { get; private set; }
		public IDataPortalManager<IAuthorizationScopeResourceItem, AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> AuthorizationScopeResourceItemManager { get; private set; }
		public IDataPortalManager<IAuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation> AuthorizationScopeResourceItemClaimManager { get; private set; }
		public IDataPortalManager<IAuthorizationScopeUser, AuthorizationScopeUserField, AuthorizationScopeUserRelation> AuthorizationScopeUserManager { get; private set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the DataPortal class.
		/// </summary>
		/// <param name="resourceFactory">Creates the entities and lists that the portal returns.</param>
		public DataPortal(IResourceFactory resourceFactory)
		{
			this.ResourceFactory = resourceFactory;
			// The facade is created before the managers, so it already exists when each manager is
			// handed this portal.
			this.GenericEntityFacade = new Data.Model.GenericEntityFacade(resourceFactory);
			// Both selectors pick the manager of the same name; the EntityManager constructor
			// decides which object each one is applied to.
			this.AuthorizationScopeManager = new EntityManager<IAuthorizationScope, AuthorizationScopeField, AuthorizationScopeRelation>("AuthorizationScope", this, o => o.AuthorizationScopeManager, o => o.AuthorizationScopeManager);
			this.AuthorizationScopeExportManager = new EntityManager<IAuthorizationScopeExport, AuthorizationScopeExportField, AuthorizationScopeExportRelation>("AuthorizationScopeExport", this, o => o.AuthorizationScopeExportManager, o => o.AuthorizationScopeExportManager);
			this.AuthorizationScopeResourceActionManager = new EntityManager<IAuthorizationScopeResourceAction, AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation>("AuthorizationScopeResourceAction", this, o => o.AuthorizationScopeResourceActionManager, o => o.AuthorizationScopeResourceActionManager);
			this.AuthorizationScopeResourceActionClaimManager = new EntityManager<IAuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation>("AuthorizationScopeResourceActionClaim", this, o => o.AuthorizationScopeResourceActionClaimManager, o => o.AuthorizationScopeResourceActionClaimManager);
			this.AuthorizationScopeResourceItemManager = new EntityManager<IAuthorizationScopeResourceItem, AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation>("AuthorizationScopeResourceItem", this, o => o.AuthorizationScopeResourceItemManager, o => o.AuthorizationScopeResourceItemManager);
			this.AuthorizationScopeResourceItemClaimManager = new EntityManager<IAuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation>("AuthorizationScopeResourceItemClaim", this, o => o.AuthorizationScopeResourceItemClaimManager, o => o.AuthorizationScopeResourceItemClaimManager);
			// Scope users follow the same pattern. Adding an entity means adding a property, a
			// line like these and the matching member on IDataPortal.
			this.AuthorizationScopeUserManager = new EntityManager<IAuthorizationScopeUser, AuthorizationScopeUserField, AuthorizationScopeUserRelation>("AuthorizationScopeUser", this, o => o.AuthorizationScopeUserManager, o => o.AuthorizationScopeUserManager);
		}

		#endregion
	}
}
