/*
 * Facade over the entity managers of the seven authorization scope entities, built on the base
 * facade with the resource manager singleton. The constructor creates every manager with only this
 * facade as argument, and private setters keep the set fixed afterwards. Unlike the DataPortal in
 * the same namespace, these managers come from the Data.Model.EntityManagers namespace and take no
 * extra flag.
 */
using Zendenia.AuthorizationManager.Data.Model.EntityManagers;

namespace Zendenia.AuthorizationManager.Net.Services.V1.Model
{
	/// <summary>
	/// Gives the entity managers of the web service's entities.
	/// </summary>
	public sealed class EntityFacade : Zendenia.AuthorizationManager.Data.Model.EntityFacadeBase
	{
		#region Entity Managers

		/// <summary>
		/// Closed over the same concrete entity and collection classes that
		/// ResourceManager.CreateItem and CreateItems return for the matching resource name.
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

		/// <summary>Initializes a new instance of the EntityFacade class.</summary>
		public EntityFacade() : base(ResourceManager.Current)
		{
			// The base constructor has already run with ResourceManager.Current. Each manager
			// therefore gets a facade whose base part is set, while the manager properties
			// assigned after it are still null.
			this.AuthorizationScopeManager = new AuthorizationScopeManager<AuthorizationScope, AuthorizationScopeCollection>(this);
			this.AuthorizationScopeExportManager = new AuthorizationScopeExportManager<AuthorizationScopeExport, AuthorizationScopeExportCollection>(this);
			this.AuthorizationScopeResourceActionManager = new AuthorizationScopeResourceActionManager<AuthorizationScopeResourceAction, AuthorizationScopeResourceActionCollection>(this);
			this.AuthorizationScopeResourceActionClaimManager = new AuthorizationScopeResourceActionClaimManager<AuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimCollection>(this);
			this.AuthorizationScopeResourceItemManager = new AuthorizationScopeResourceItemManager<AuthorizationScopeResourceItem, AuthorizationScopeResourceItemCollection>(this);
			this.AuthorizationScopeResourceItemClaimManager = new AuthorizationScopeResourceItemClaimManager<AuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimCollection>(this);
			this.AuthorizationScopeUserManager = new AuthorizationScopeUserManager<AuthorizationScopeUser, AuthorizationScopeUserCollection>(this);
		}

		#endregion
	}
}
