using System.Collections.Generic;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data.Model
{
	/// <summary>
	/// Provides the entity managers typed by the entity interfaces, through which the managers of
	/// a facade handle related entities.
	/// </summary>
	public sealed class GenericEntityFacade : EntityFacadeBase
	{
		#region Public Properties

		/// <summary>
		/// Gets the AuthorizationScope manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.AuthorizationScopeManager<IAuthorizationScope, IEnumerable<IAuthorizationScope>> AuthorizationScopeManager
		{
			get
			{
				if (_AuthorizationScopeManager == null) lock (_mutex) { if (_AuthorizationScopeManager == null) _AuthorizationScopeManager = new EntityManagers.AuthorizationScopeManager<IAuthorizationScope, IEnumerable<IAuthorizationScope>>(this); }
				return _AuthorizationScopeManager;
			}
		}
		/// <summary>
		/// Gets the AuthorizationScopeExport manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.AuthorizationScopeExportManager<IAuthorizationScopeExport, IEnumerable<IAuthorizationScopeExport>> AuthorizationScopeExportManager
		{
			get
			{
				if (_AuthorizationScopeExportManager == null) lock (_mutex) { if (_AuthorizationScopeExportManager == null) _AuthorizationScopeExportManager = new EntityManagers.AuthorizationScopeExportManager<IAuthorizationScopeExport, IEnumerable<IAuthorizationScopeExport>>(this); }
				return _AuthorizationScopeExportManager;
			}
		}
		/// <summary>
		/// Gets the AuthorizationScopeResourceAction manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.AuthorizationScopeResourceActionManager<IAuthorizationScopeResourceAction, IEnumerable<IAuthorizationScopeResourceAction>> AuthorizationScopeResourceActionManager
		{
			get
			{
				if (_AuthorizationScopeResourceActionManager == null) lock (_mutex) { if (_AuthorizationScopeResourceActionManager == null) _AuthorizationScopeResourceActionManager = new EntityManagers.AuthorizationScopeResourceActionManager<IAuthorizationScopeResourceAction, IEnumerable<IAuthorizationScopeResourceAction>>(this); }
				return _AuthorizationScopeResourceActionManager;
			}
		}
		/// <summary>
		/// Gets the AuthorizationScopeResourceActionClaim manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.AuthorizationScopeResourceActionClaimManager<IAuthorizationScopeResourceActionClaim, IEnumerable<IAuthorizationScopeResourceActionClaim>> AuthorizationScopeResourceActionClaimManager
		{
			get
			{
				if (_AuthorizationScopeResourceActionClaimManager == null) lock (_mutex) { if (_AuthorizationScopeResourceActionClaimManager == null) _AuthorizationScopeResourceActionClaimManager = new EntityManagers.AuthorizationScopeResourceActionClaimManager<IAuthorizationScopeResourceActionClaim, IEnumerable<IAuthorizationScopeResourceActionClaim>>(this); }
				return _AuthorizationScopeResourceActionClaimManager;
			}
		}
		/// <summary>
		/// Gets the AuthorizationScopeResourceItem manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.AuthorizationScopeResourceItemManager<IAuthorizationScopeResourceItem, IEnumerable<IAuthorizationScopeResourceItem>> AuthorizationScopeResourceItemManager
		{
			get
			{
				if (_AuthorizationScopeResourceItemManager == null) lock (_mutex) { if (_AuthorizationScopeResourceItemManager == null) _AuthorizationScopeResourceItemManager = new EntityManagers.AuthorizationScopeResourceItemManager<IAuthorizationScopeResourceItem, IEnumerable<IAuthorizationScopeResourceItem>>(this); }
				return _AuthorizationScopeResourceItemManager;
			}
		}
		/// <summary>
		/// Gets the AuthorizationScopeResourceItemClaim manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.AuthorizationScopeResourceItemClaimManager<IAuthorizationScopeResourceItemClaim, IEnumerable<IAuthorizationScopeResourceItemClaim>> AuthorizationScopeResourceItemClaimManager
		{
			get
			{
				if (_AuthorizationScopeResourceItemClaimManager == null) lock (_mutex) { if (_AuthorizationScopeResourceItemClaimManager == null) _AuthorizationScopeResourceItemClaimManager = new EntityManagers.AuthorizationScopeResourceItemClaimManager<IAuthorizationScopeResourceItemClaim, IEnumerable<IAuthorizationScopeResourceItemClaim>>(this); }
				return _AuthorizationScopeResourceItemClaimManager;
			}
		}
		/// <summary>
		/// Gets the AuthorizationScopeUser manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.AuthorizationScopeUserManager<IAuthorizationScopeUser, IEnumerable<IAuthorizationScopeUser>> AuthorizationScopeUserManager
		{
			get
			{
				if (_AuthorizationScopeUserManager == null) lock (_mutex) { if (_AuthorizationScopeUserManager == null) _AuthorizationScopeUserManager = new EntityManagers.AuthorizationScopeUserManager<IAuthorizationScopeUser, IEnumerable<IAuthorizationScopeUser>>(this); }
				return _AuthorizationScopeUserManager;
			}
		}

		#endregion
		#region Private Members

		private static readonly object _mutex = new object();
		private EntityManagers.AuthorizationScopeManager<IAuthorizationScope, IEnumerable<IAuthorizationScope>> _AuthorizationScopeManager;
		private EntityManagers.AuthorizationScopeExportManager<IAuthorizationScopeExport, IEnumerable<IAuthorizationScopeExport>> _AuthorizationScopeExportManager;
		private EntityManagers.AuthorizationScopeResourceActionManager<IAuthorizationScopeResourceAction, IEnumerable<IAuthorizationScopeResourceAction>> _AuthorizationScopeResourceActionManager;
		private EntityManagers.AuthorizationScopeResourceActionClaimManager<IAuthorizationScopeResourceActionClaim, IEnumerable<IAuthorizationScopeResourceActionClaim>> _AuthorizationScopeResourceActionClaimManager;
		private EntityManagers.AuthorizationScopeResourceItemManager<IAuthorizationScopeResourceItem, IEnumerable<IAuthorizationScopeResourceItem>> _AuthorizationScopeResourceItemManager;
		private EntityManagers.AuthorizationScopeResourceItemClaimManager<IAuthorizationScopeResourceItemClaim, IEnumerable<IAuthorizationScopeResourceItemClaim>> _AuthorizationScopeResourceItemClaimManager;
		private EntityManagers.AuthorizationScopeUserManager<IAuthorizationScopeUser, IEnumerable<IAuthorizationScopeUser>> _AuthorizationScopeUserManager;

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericEntityFacade"/> class.
		/// </summary>
		/// <param name="resourceFactory">The factory that creates the entities and lists.</param>
		public GenericEntityFacade(IResourceFactory resourceFactory) : base(resourceFactory)
		{
		}

		#endregion
	}
}
