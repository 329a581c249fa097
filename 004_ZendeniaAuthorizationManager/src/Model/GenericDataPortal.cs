/*
 * Builds the client-side portal for the authorization scope entities. Its constructor passes the
 * resource factory and the local and remote portal factories to the base class, then creates one
 * data portal manager per entity. Every manager receives this portal, so loads of related
 * entities, such as a resource action's scope, are routed back through the managers held here.
 */
using System.Collections.Generic;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Model.DataPortalManagers;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model
{
	/// <summary>
	/// Exposes the data portal managers typed by the entity interfaces; the results are created by
	/// the resource factory of the portal.
	/// </summary>
	public sealed class GenericDataPortal : DataPortalBase
	{
		#region Properties

		/// <summary>
		/// Each property is typed on the entity interfaces and is set only by the constructor.
		/// </summary>
		public AuthorizationScopeManager<IAuthorizationScope, IEnumerable<IAuthorizationScope>> AuthorizationScopeManager { get; private set; }
		public AuthorizationScopeExportManager<IAuthorizationScopeExport, IEnumerable<IAuthorizationScopeExport>> AuthorizationScopeExportManager { get; private set; }
		public AuthorizationScopeResourceActionManager<IAuthorizationScopeResourceAction, IEnumerable<IAuthorizationScopeResourceAction>> AuthorizationScopeResourceActionManager { get; private set; }
		public AuthorizationScopeResourceActionClaimManager<IAuthorizationScopeResourceActionClaim, IEnumerable<IAuthorizationScopeResourceActionClaim>> AuthorizationScopeResourceActionClaimManager { get; private set; }
		public AuthorizationScopeResourceItemManager<IAuthorizationScopeResourceItem, IEnumerable<IAuthorizationScopeResourceItem>> AuthorizationScopeResourceItemManager { get; private set; }
		public AuthorizationScopeResourceItemClaimManager<IAuthorizationScopeResourceItemClaim, IEnumerable<IAuthorizationScopeResourceItemClaim>> AuthorizationScopeResourceItemClaimManager { get; private set; }
		public AuthorizationScopeUserManager<IAuthorizationScopeUser, IEnumerable<IAuthorizationScopeUser>> AuthorizationScopeUserManager { get; private set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GenericDataPortal class.
		/// </summary>
		public GenericDataPortal(IResourceFactory resourceFactory, IDataPortalFactory localDataPortalFactory, IDataPortalFactory remoteDataPortalFactory)
			: base(resourceFactory, localDataPortalFactory, remoteDataPortalFactory)
		{
			// Every manager gets runLocal false, so none of them is forced onto the local portal;
			// where each operation runs is left to the base class.
			this.AuthorizationScopeManager = new AuthorizationScopeManager<IAuthorizationScope, IEnumerable<IAuthorizationScope>>(this, false);
			this.AuthorizationScopeExportManager = new AuthorizationScopeExportManager<IAuthorizationScopeExport, IEnumerable<IAuthorizationScopeExport>>(this, false);
			this.AuthorizationScopeResourceActionManager = new AuthorizationScopeResourceActionManager<IAuthorizationScopeResourceAction, IEnumerable<IAuthorizationScopeResourceAction>>(this, false);
			this.AuthorizationScopeResourceActionClaimManager = new AuthorizationScopeResourceActionClaimManager<IAuthorizationScopeResourceActionClaim, IEnumerable<IAuthorizationScopeResourceActionClaim>>(this, false);
			this.AuthorizationScopeResourceItemManager = new AuthorizationScopeResourceItemManager<IAuthorizationScopeResourceItem, IEnumerable<IAuthorizationScopeResourceItem>>(this, false);
			this.AuthorizationScopeResourceItemClaimManager = new AuthorizationScopeResourceItemClaimManager<IAuthorizationScopeResourceItemClaim, IEnumerable<IAuthorizationScopeResourceItemClaim>>(this, false);
			// The managers are created after the base constructor has run, so the portal state
			// they receive is already set up.
			this.AuthorizationScopeUserManager = new AuthorizationScopeUserManager<IAuthorizationScopeUser, IEnumerable<IAuthorizationScopeUser>>(this, false);
		}

		#endregion
	}
}
