/*
 * Collects one data-access manager per authorization-scope entity type behind a single object: the
 * scope, its exports, resource actions, resource items, the claims on those actions and items, and
 * its users. The constructor first passes the Model ResourceFactory singleton to the base class.
 * Initialize then creates each manager with this facade as its argument. Every manager property
 * has a private setter that is written only in Initialize, so the set of managers is fixed once
 * construction finishes.
 */
namespace Zendenia.AuthorizationManager.UI.Entities.Model
{
	/// <summary>Represents an entity facade.</summary>
	public sealed class EntityFacade : Data.Model.EntityFacadeBase
	{
		#region Entity Managers

		/// <summary>
		/// Each field pairs a manager from the Data layer's Model namespace with the entity and
		/// collection types of this UI namespace. ResourceFactory in this namespace maps the
		/// matching resource names to the same types.
		/// </summary>
		private Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeManager<AuthorizationScope, AuthorizationScopeCollection> _AuthorizationScopeManager;
		public Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeManager<AuthorizationScope, AuthorizationScopeCollection> AuthorizationScopeManager { get { return _AuthorizationScopeManager; } private set { _AuthorizationScopeManager = value; } }

		private Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeExportManager<AuthorizationScopeExport, AuthorizationScopeExportCollection> _AuthorizationScopeExportManager;
		public Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeExportManager<AuthorizationScopeExport, AuthorizationScopeExportCollection> AuthorizationScopeExportManager { get { return _AuthorizationScopeExportManager; } private set { _AuthorizationScopeExportManager = value; } }

		private Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceActionManager<AuthorizationScopeResourceAction, AuthorizationScopeResourceActionCollection> _AuthorizationScopeResourceActionManager;
		public Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceActionManager<AuthorizationScopeResourceAction, AuthorizationScopeResourceActionCollection> AuthorizationScopeResourceActionManager { get { return _AuthorizationScopeResourceActionManager; } private set { _AuthorizationScopeResourceActionManager = value; } }

		/// <summary>
		/// Claims on resource actions and claims on resource items use separate entity types, so
		/// each kind of claim has its own manager and collection.
		/// </summary>
		private Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceActionClaimManager<AuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimCollection> _AuthorizationScopeResourceActionClaimManager;
		public Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceActionClaimManager<AuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimCollection> AuthorizationScopeResourceActionClaimManager { get { return _AuthorizationScopeResourceActionClaimManager; } private set { _AuthorizationScopeResourceActionClaimManager = value; } }

		private Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceItemManager<AuthorizationScopeResourceItem, AuthorizationScopeResourceItemCollection> _AuthorizationScopeResourceItemManager;
		public Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceItemManager<AuthorizationScopeResourceItem, AuthorizationScopeResourceItemCollection> AuthorizationScopeResourceItemManager { get { return _AuthorizationScopeResourceItemManager; } private set { _AuthorizationScopeResourceItemManager = value; } }

		private Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceItemClaimManager<AuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimCollection> _AuthorizationScopeResourceItemClaimManager;
		public Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceItemClaimManager<AuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimCollection> AuthorizationScopeResourceItemClaimManager { get { return _AuthorizationScopeResourceItemClaimManager; } private set { _AuthorizationScopeResourceItemClaimManager = value; } }

		private Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeUserManager<AuthorizationScopeUser, AuthorizationScopeUserCollection> _AuthorizationScopeUserManager;
		public Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeUserManager<AuthorizationScopeUser, AuthorizationScopeUserCollection> AuthorizationScopeUserManager { get { return _AuthorizationScopeUserManager; } private set { _AuthorizationScopeUserManager = value; } }

		#endregion
		#region Constructors

		/// <summary>
		/// Model resolves to this namespace, so the base gets this namespace's factory, not the
		/// ConfigModel one. That factory returns null for configuration entity names.
		/// </summary>
		public EntityFacade() : base(Model.ResourceFactory.Current)
		{
			// Runs only after the base constructor finishes, so every manager property is still
			// null while the base constructor runs.
			this.Initialize();
		}

		#endregion
		#region Methods

		private void Initialize()
		{
			// Every manager receives this same facade instance as its only argument.
			this.AuthorizationScopeManager = new Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeManager<AuthorizationScope, AuthorizationScopeCollection>(this);
			this.AuthorizationScopeExportManager = new Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeExportManager<AuthorizationScopeExport, AuthorizationScopeExportCollection>(this);
			this.AuthorizationScopeResourceActionManager = new Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceActionManager<AuthorizationScopeResourceAction, AuthorizationScopeResourceActionCollection>(this);
			this.AuthorizationScopeResourceActionClaimManager = new Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceActionClaimManager<AuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimCollection>(this);
			this.AuthorizationScopeResourceItemManager = new Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceItemManager<AuthorizationScopeResourceItem, AuthorizationScopeResourceItemCollection>(this);
			this.AuthorizationScopeResourceItemClaimManager = new Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeResourceItemClaimManager<AuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimCollection>(this);
			// A new scope entity needs a field and property above, a line here, and a case in both
			// switches of ResourceFactory. Without them its manager stays null, or the factory
			// returns null for its name.
			this.AuthorizationScopeUserManager = new Zendenia.AuthorizationManager.Data.Model.EntityManagers.AuthorizationScopeUserManager<AuthorizationScopeUser, AuthorizationScopeUserCollection>(this);
		}

		#endregion
	}
}
