// Stand-in for the AuthorizationManager's Entity Framework storage manager (005): the seven scope tables of one in-memory database.
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Model;
using Zendenia.AuthorizationManager.Data.Model.StorageManagers;
using Zendenia.AuthorizationManager.Data.Relations;

namespace AuthorizationManager.Storage
{
	/// <summary>
	/// The storage managers of the scope entities over one database.
	/// </summary>
	public sealed class StorageManager : IStorageManager
	{
		public IEntityManager<IAuthorizationScope, AuthorizationScopeField, AuthorizationScopeRelation> AuthorizationScopeManager { get; }
		public IEntityManager<IAuthorizationScopeExport, AuthorizationScopeExportField, AuthorizationScopeExportRelation> AuthorizationScopeExportManager { get; }
		public IEntityManager<IAuthorizationScopeResourceAction, AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> AuthorizationScopeResourceActionManager { get; }
		public IEntityManager<IAuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation> AuthorizationScopeResourceActionClaimManager { get; }
		public IEntityManager<IAuthorizationScopeResourceItem, AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> AuthorizationScopeResourceItemManager { get; }
		public IEntityManager<IAuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation> AuthorizationScopeResourceItemClaimManager { get; }
		public IEntityManager<IAuthorizationScopeUser, AuthorizationScopeUserField, AuthorizationScopeUserRelation> AuthorizationScopeUserManager { get; }

		public void Dispose()
		{
		}

		internal StorageManager(Database database)
		{
			this.AuthorizationScopeManager = new EntityManager<IAuthorizationScope, AuthorizationScopeField, AuthorizationScopeRelation>(database, "AuthorizationScope");
			this.AuthorizationScopeExportManager = new EntityManager<IAuthorizationScopeExport, AuthorizationScopeExportField, AuthorizationScopeExportRelation>(database, "AuthorizationScopeExport");
			this.AuthorizationScopeResourceActionManager = new EntityManager<IAuthorizationScopeResourceAction, AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation>(database, "AuthorizationScopeResourceAction");
			this.AuthorizationScopeResourceActionClaimManager = new EntityManager<IAuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation>(database, "AuthorizationScopeResourceActionClaim");
			this.AuthorizationScopeResourceItemManager = new EntityManager<IAuthorizationScopeResourceItem, AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation>(database, "AuthorizationScopeResourceItem");
			this.AuthorizationScopeResourceItemClaimManager = new EntityManager<IAuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation>(database, "AuthorizationScopeResourceItemClaim");
			this.AuthorizationScopeUserManager = new EntityManager<IAuthorizationScopeUser, AuthorizationScopeUserField, AuthorizationScopeUserRelation>(database, "AuthorizationScopeUser");
		}
	}
}
