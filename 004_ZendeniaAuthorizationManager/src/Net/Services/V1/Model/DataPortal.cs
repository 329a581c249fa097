/*
 * Service-side data portal that passes the resource manager singleton and the system context's
 * local and remote portal factories to its base. It then creates one typed manager per
 * authorization scope entity. Each manager is closed over its concrete entity and collection
 * classes and receives this portal and the same false flag. SystemContext.Current is read in the
 * base call, so it must not be null when the portal is constructed, or construction throws.
 */
using Zendenia.AuthorizationManager.Model;
using Zendenia.AuthorizationManager.Model.DataPortalManagers;

namespace Zendenia.AuthorizationManager.Net.Services.V1.Model
{
	/// <summary>
	/// Provides access to the web service's entities through the local or the remote data portal.
	/// </summary>
	public sealed class DataPortal : DataPortalBase
	{
		#region Properties

		/// <summary>
		/// Closes the manager's generic parameters over the concrete AuthorizationScope and
		/// AuthorizationScopeCollection classes of this namespace rather than over interfaces.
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
		/// Initializes a new instance of the DataPortal class over the data portal factories of the
		/// system context.
		/// </summary>
		public DataPortal() : base(ResourceManager.Current, SystemContext.Current.LocalDataPortalFactory, SystemContext.Current.RemoteDataPortalFactory)
		{
			// Runs after the base constructor. The resource manager and both portal factories have
			// therefore already been handed to the base when each manager receives this.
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
