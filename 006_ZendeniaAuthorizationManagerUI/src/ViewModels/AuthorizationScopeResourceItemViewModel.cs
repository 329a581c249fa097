/*
 * Three view models tie authorization entity types to resource keys and to a save step that hands
 * persistence to the entity itself. The list view model saves a whole user collection at once,
 * while the two single-item ones save one entity each.
 */
using System;
using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class AuthorizationScopeResourceItemViewModel : Core.EntityViewModelBase<Entities.AuthorizationScopeResourceItem>
	{
		#region ViewModelBase

		protected override string ViewModelResource => "AuthorizationScopeResourceItem";

		#endregion

		#region ActiveRecord

		protected async override Task<Entities.AuthorizationScopeResourceItem> SaveItemAsync(Entities.AuthorizationScopeResourceItem item)
		{
			// Returns what the entity's own save yields, not the passed item;
			// ConfigureAwait(false) avoids resuming on the captured context.
			return await item.SaveItemAsync().ConfigureAwait(false);
		}

		#endregion
	}

	public class AuthorizationScopeUserCollectionViewModel: Core.EntityListViewModelBase<Entities.AuthorizationScopeUserCollection, Entities.AuthorizationScopeUser>
	{ 
		#region ViewModelBase

		/// <summary>
		/// Same key as the single-user view model further down.
		/// </summary>
		protected override string ViewModelResource => "AuthorizationScopeUser";

		#endregion

		#region ActiveRecord

		protected async override Task<Entities.AuthorizationScopeUserCollection> SaveItemAsync(Entities.AuthorizationScopeUserCollection item)
		{
			return await item.SaveItemsAsync().ConfigureAwait(false);
		}

		#endregion
	}

	public class AuthorizationScopeUserViewModel : Core.EntityViewModelBase<Entities.AuthorizationScopeUser>
	{
		#region ViewModelBase

		protected override string ViewModelResource => "AuthorizationScopeUser";

		#endregion

		#region ActiveRecord

		protected async override Task<Entities.AuthorizationScopeUser> SaveItemAsync(Entities.AuthorizationScopeUser item)
		{
			return await item.SaveItemAsync().ConfigureAwait(false);
		}

		#endregion
	}
}
