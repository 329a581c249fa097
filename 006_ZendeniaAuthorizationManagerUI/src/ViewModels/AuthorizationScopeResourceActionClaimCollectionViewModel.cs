/*
 * List view model for AuthorizationScopeResourceActionClaim collections, overriding the save so
 * that the whole collection is persisted in one call.
 */
using System;
using System.Threading.Tasks;
using Zendenia.UI;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class AuthorizationScopeResourceActionClaimCollectionViewModel : EntityListViewModelBase<AuthorizationScopeResourceActionClaimCollection, AuthorizationScopeResourceActionClaim>
	{
		#region Constructors

		#endregion

		#region MvxViewModel

		protected override string ViewModelResource { get { return @"AuthorizationScopeResourceActionClaim"; } }

		#endregion

		#region Methods

		/// <summary>
		/// Awaits the collection's SaveItemsAsync with ConfigureAwait(false) and returns its result
		/// unchanged; exceptions from the save propagate to the caller.
		/// </summary>
		protected override async Task<Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeResourceActionClaimCollection> SaveItemAsync(AuthorizationScopeResourceActionClaimCollection item)
		{
			var result = await item.SaveItemsAsync().ConfigureAwait(false);
			return result;
		}

		#endregion
	}
}
