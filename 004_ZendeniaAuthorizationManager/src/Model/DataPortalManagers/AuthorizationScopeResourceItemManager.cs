/*
 * Manages the resource items of an authorization scope through a data portal and loads their
 * related entities: the owning scope as a parent and the item's claims as children. Each
 * single-item load wraps the item in a one-element array and hands it to the list overload, so
 * both share one path. The list overloads pass the base loaders the relation name, the property
 * accessor, the key selectors, the related manager from the generic portal and the field to filter
 * on. GetManager and GetEntityManager supply this entity's managers to the base class.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents the data portal manager of resource items.
	/// </summary>
	/// <typeparam name="TEntity">The entity type the manager returns.</typeparam>
	/// <typeparam name="TList">The list type the manager returns.</typeparam>
	public class AuthorizationScopeResourceItemManager<TEntity, TList> : DataPortalManagerBase<IAuthorizationScopeResourceItem, TEntity, TList, AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation>
		where TEntity : IAuthorizationScopeResourceItem
		where TList : IEnumerable<IAuthorizationScopeResourceItem>
	{
		#region Public Methods

		/// <summary>
		/// Loads the scope of the item, or of the items.
		/// </summary>
		public Task LoadAuthorizationScopeAsync(IAuthorizationScopeResourceItem item, bool refresh, bool raisePropertyChanged, FetchCriteria<AuthorizationScopeField, AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// The one-element array lets a single item go through the batched parent load.
			return this.LoadAuthorizationScopesAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopesAsync(IEnumerable<IAuthorizationScopeResourceItem> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeField, AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// Each item's AuthorizationScopeId is matched against
			// AuthorizationScopeField.AuthorizationScopeId on the scopes fetched by the generic
			// portal's scope manager; the AuthorizationScope accessor names the property the
			// parent belongs to.
			return this.LoadParentsAsync(items, "AuthorizationScope", o => o.AuthorizationScope, o => o.AuthorizationScopeId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeManager, AuthorizationScopeField.AuthorizationScopeId, o => o.AuthorizationScopeId, refresh, raisePropertyChanged, criteria, strategyContext);
		}

		/// <summary>
		/// Loads the claims of the item, or of the items.
		/// </summary>
		public Task LoadAuthorizationScopeResourceItemClaimsAsync(IAuthorizationScopeResourceItem item, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation> criteria, string strategyContext)
		{
			// Same one-element wrapping as the scope load, here for the child collection.
			return this.LoadAuthorizationScopeResourceItemClaimsAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopeResourceItemClaimsAsync(IEnumerable<IAuthorizationScopeResourceItem> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeResourceItemClaimField, AuthorizationScopeResourceItemClaimRelation> criteria, string strategyContext)
		{
			// The key is AuthorizationScopeResourceItemId on both sides: the item's own id selects
			// its claims, and each claim's AuthorizationScopeResourceItemId links it back to its
			// item.
			return this.LoadChildrenAsync(items, "AuthorizationScopeResourceItemClaims", o => o.AuthorizationScopeResourceItemClaims, o => o.AuthorizationScopeResourceItemId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeResourceItemClaimManager, AuthorizationScopeResourceItemClaimField.AuthorizationScopeResourceItemId, o => o.AuthorizationScopeResourceItemId, refresh, raisePropertyChanged, criteria, strategyContext);
		}

		#endregion
		#region Protected Members

		/// <summary>
		/// Returns the resource item manager of whichever portal the base class passes in, so one
		/// override serves any portal it is given.
		/// </summary>
		protected override IDataPortalManager<IAuthorizationScopeResourceItem, AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation> GetManager(IDataPortal dataPortal)
		{
			return dataPortal.AuthorizationScopeResourceItemManager;
		}
		/// <summary>
		/// Gives the facade's manager typed by the entity interfaces for this entity.
		/// </summary>
		protected override Data.EntityManagerBase<IAuthorizationScopeResourceItem, IAuthorizationScopeResourceItem, IEnumerable<IAuthorizationScopeResourceItem>, AuthorizationScopeResourceItemField> GetEntityManager(Data.Model.GenericEntityFacade entityFacade)
		{
			return entityFacade.AuthorizationScopeResourceItemManager;
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeResourceItemManager class.
		/// </summary>
		/// <param name="dataPortal">The data portal of the manager.</param>
		/// <param name="runLocal">true to run every operation on the local portal.</param>
		public AuthorizationScopeResourceItemManager(DataPortalBase dataPortal, bool runLocal)
			: base("AuthorizationScopeResourceItem", dataPortal, runLocal)
		{
		}

		#endregion
	}
}
