/*
 * Builds the UI-side data portal. The base receives the current model resource factory along with
 * a local and a remote portal factory. The constructor then creates seven typed managers, each
 * handed this portal, covering authorization scopes, scope exports, resource actions and their
 * claims, resource items and their claims, and scope users. Callers reach the managers through the
 * properties, and because the base constructor runs first, the base is already set up when each
 * manager receives this instance.
 */
using Zendenia.Data;
using Zendenia.AuthorizationManager.Model;
using Zendenia.AuthorizationManager.Model.DataPortalManagers;

namespace Zendenia.AuthorizationManager.UI.Entities.Model
{
	public sealed partial class DataPortal : DataPortalBase
	{
		#region Properties

		/// <summary>
		/// Each manager pairs an entity type with its collection type; the setters are private, so
		/// only this class, across its partial parts, can replace a manager after construction.
		/// </summary>
		public AuthorizationScopeManager<AuthorizationScope, AuthorizationScopeCollection> AuthorizationScopeManager { get; private set; }
		public AuthorizationScopeExportManager<AuthorizationScopeExport, AuthorizationScopeExportCollection> AuthorizationScopeExportManager { get; private set; }
		public AuthorizationScopeResourceActionManager<AuthorizationScopeResourceAction, AuthorizationScopeResourceActionCollection> AuthorizationScopeResourceActionManager { get; private set; }
		public AuthorizationScopeResourceActionClaimManager<AuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimCollection> AuthorizationScopeResourceActionClaimManager { get; private set; }
		public AuthorizationScopeResourceItemManager<AuthorizationScopeResourceItem, AuthorizationScopeResourceItemCollection> AuthorizationScopeResourceItemManager { get; private set; }
		public AuthorizationScopeResourceItemClaimManager<AuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimCollection> AuthorizationScopeResourceItemClaimManager { get; private set; }
		public AuthorizationScopeUserManager<AuthorizationScopeUser, AuthorizationScopeUserCollection> AuthorizationScopeUserManager { get; private set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Model.ResourceFactory.Current is read when the portal is built, not on later calls.
		/// </summary>
		public DataPortal(IDataPortalFactory localDataPortalFactory, IDataPortalFactory remoteDataPortalFactory) : base(Model.ResourceFactory.Current, localDataPortalFactory, remoteDataPortalFactory)
		{
			// Every manager gets the same two arguments, this portal and false, and they are
			// created in a fixed order from scopes to users.
			this.AuthorizationScopeManager = new AuthorizationScopeManager<AuthorizationScope, AuthorizationScopeCollection>(this, false);
			this.AuthorizationScopeExportManager = new AuthorizationScopeExportManager<AuthorizationScopeExport, AuthorizationScopeExportCollection>(this, false);
			this.AuthorizationScopeResourceActionManager = new AuthorizationScopeResourceActionManager<AuthorizationScopeResourceAction, AuthorizationScopeResourceActionCollection>(this, false);
			this.AuthorizationScopeResourceActionClaimManager = new AuthorizationScopeResourceActionClaimManager<AuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimCollection>(this, false);
			this.AuthorizationScopeResourceItemManager = new AuthorizationScopeResourceItemManager<AuthorizationScopeResourceItem, AuthorizationScopeResourceItemCollection>(this, false);
			this.AuthorizationScopeResourceItemClaimManager = new AuthorizationScopeResourceItemClaimManager<AuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimCollection>(this, false);
			this.AuthorizationScopeUserManager = new AuthorizationScopeUserManager<AuthorizationScopeUser, AuthorizationScopeUserCollection>(this, false);
		}

		#endregion
	}
}
