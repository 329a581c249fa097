/*
 * Builds one data portal manager for each of the seven authorization scope resources. It exposes
 * them together with the resource factory and a generic entity facade made from that same factory.
 * All wiring happens in the constructor, and every property has a private setter, so the set of
 * managers is fixed once construction ends. Each manager receives its resource name, this portal,
 * and a selector that reads its own property back from the portal.
 */
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.AuthorizationManager.Model.DataPortalManagers;
using Zendenia.AuthorizationManager.Model.Remote.DataPortalManagers;
using Zendenia.AuthorizationManager.Net.Services.V1;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.Remote
{
	/// <summary>
	/// The data portal that sends the operations to the web service through the HTTP client that the
	/// data portal strategy gives; the results are created by the resource factory.
	/// </summary>
	public sealed class DataPortal : IDataPortal
	{
		#region Public Properties

		/// <summary>
		/// The factory given to the constructor, kept as passed. No null check is made here.
		/// </summary>
		public IResourceFactory ResourceFactory { get; private set; }
		/// <summary>
		/// Created from the constructor argument rather than from the ResourceFactory property,
		/// though both hold the same reference.
		/// </summary>
		public Data.Model.GenericEntityFacade GenericEntityFacade { get; private set; }
		/// <summary>
		/// Typed by entity interface, field enum and relation enum. The concrete entity and
		/// collection classes are fixed by the EntityManager type arguments in the constructor.
		/// </summary>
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
			// Assigned before any manager is built. A manager that reads the portal during its own
			// construction therefore already finds the factory and the facade set.
			this.ResourceFactory = resourceFactory;
			this.GenericEntityFacade = new Data.Model.GenericEntityFacade(resourceFactory);
			// Passes this while construction is still running, so a manager that reads the portal
			// now sees only the properties assigned above it; the later managers are still null.
			// The name string is the same key ResourceManager switches on, and there an unmatched
			// name yields null. The lambda hands back the portal's own AuthorizationScopeManager
			// property.
			this.AuthorizationScopeManager = new EntityManager<IAuthorizationScope, AuthorizationScopeField, AuthorizationScopeRelation, AuthorizationScope, AuthorizationScopeCollection>("AuthorizationScope", this, o => o.AuthorizationScopeManager);
			this.AuthorizationScopeExportManager = new EntityManager<IAuthorizationScopeExport, AuthorizationScopeExportField, AuthorizationScopeExportRelation, AuthorizationScopeExport, AuthorizationScopeExportCollection>("AuthorizationScopeExport", this, o => o.AuthorizationScopeExportManager);
			this.AuthorizationScopeResourceActionManager = new EntityManager<IAuthorizationScopeResourceAction, AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation, AuthorizationScopeResourceAction, AuthorizationScopeResourceActionCollection>("AuthorizationScopeResourceAction", this, o => o.AuthorizationScopeResourceActionManager);
			this.AuthorizationScopeResourceActionClaimManager = new EntityManager<IAuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation, AuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimCollection>("AuthorizationScopeResourceActionClaim", this, o => o.AuthorizationScopeResourceActionClaimManager);
			this.AuthorizationScopeResourceItemManager = new EntityManager<IAuthorizationScopeResourceItem, AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation, AuthorizationScopeResourceItem, AuthorizationScopeResourceItemCollection>("AuthorizationScopeResourceItem", this, o => o.AuthorizationScopeResourceItemManager);
			this.AuthorizationScopeResourceItemClaimManager = new EntityManager<IAuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation, AuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimCollection>("AuthorizationScopeResourceItemClaim", this, o => o.AuthorizationScopeResourceItemClaimManager);
			// Assigned last. If this manager reads the portal while it is being built, it finds
			// all six siblings set but its own property still null.
			this.AuthorizationScopeUserManager = new EntityManager<IAuthorizationScopeUser, AuthorizationScopeUserField, AuthorizationScopeUserRelation, AuthorizationScopeUser, AuthorizationScopeUserCollection>("AuthorizationScopeUser", this, o => o.AuthorizationScopeUserManager);
		}

		#endregion
	}
}
