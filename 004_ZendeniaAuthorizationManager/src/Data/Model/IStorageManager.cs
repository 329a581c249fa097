/*
 * Declares the storage-side managers of the authorization scope entities on top of the shared
 * storage manager contract, one property per entity.
 */
using System;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Model.StorageManagers;
using Zendenia.AuthorizationManager.Data.Relations;

namespace Zendenia.AuthorizationManager.Data.Model
{
	/// <summary>
	/// Groups the storage managers of the scope entities that the local data portal runs on; it is
	/// disposable, so callers dispose it when done.
	/// </summary>
	public interface IStorageManager : Zendenia.Data.IStorageManager, IDisposable
	{
		/// <summary>
		/// Each manager is typed by the entity interface, its field enum and its relation enum, so
		/// criteria built for one entity do not type-check against another's manager.
		/// </summary>
		IEntityManager<IAuthorizationScope, AuthorizationScopeField, AuthorizationScopeRelation> AuthorizationScopeManager { get; }
		IEntityManager<IAuthorizationScopeExport, AuthorizationScopeExportField, AuthorizationScopeExportRelation> AuthorizationScopeExportManager { get; }
		IEntityManager<IAuthorizationScopeResourceAction, AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> AuthorizationScopeResourceActionManager { get; }
		IEntityManager<IAuthorizationScopeResourceActionClaim, AuthorizationScopeResourceActionClaimField, AuthorizationScopeResourceActionClaimRelation> AuthorizationScopeResourceActionClaimManager { get; }
		IEntityManager<IAuthorizationScopeResourceItem, AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> AuthorizationScopeResourceItemManager { get; }
		IEntityManager<IAuthorizationScopeResourceItemClaim, AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation> AuthorizationScopeResourceItemClaimManager { get; }
		/// <summary>
		/// Stored scope users are keyed by scope id and user id, not by an id of their own.
		/// </summary>
		IEntityManager<IAuthorizationScopeUser, AuthorizationScopeUserField, AuthorizationScopeUserRelation> AuthorizationScopeUserManager { get; }
	}
}
