using System;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>This class defines the view model of a collection.</summary>
	public class AuthorizationScopeResourceItemClaimCollectionViewModel : ViewModels.Core.EntityListViewModelBase<AuthorizationScopeResourceItemClaimCollection, AuthorizationScopeResourceItemClaim>
	{
		#region Methods - Protected

		/// <summary>Returns the resource name of the view model.</summary>
		protected override string ViewModelResource
		{
			get
			{
				// Matches the key of the single item-claim view model, so both screens share one
				// display resource.
				return "AuthorizationScopeResourceItemClaim";
			}
		}

		/// <summary>Save the item.</summary>
		/// <returns>The result of the operation.</returns>
		protected override async Task<AuthorizationScopeResourceItemClaimCollection> SaveItemAsync(AuthorizationScopeResourceItemClaimCollection item)
		{
			// Saves all claims through the collection's SaveItemsAsync and hands back the returned
			// collection, not the argument.
			item = await item.SaveItemsAsync().ConfigureAwait(false);
			return item;
		}

		#endregion
	}
}
