using System;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>This class defines the view model of a collection.</summary>
	public class AuthorizationScopeResourceItemCollectionViewModel : ViewModels.Core.EntityListViewModelBase<AuthorizationScopeResourceItemCollection, AuthorizationScopeResourceItem>
	{
		#region Methods - Protected

		/// <summary>Returns the resource name of the view model.</summary>
		protected override string ViewModelResource
		{
			get
			{
				// Differs from the claim keys; a new resource list screen must reuse this exact
				// string.
				return "AuthorizationScopeResourceItem";
			}
		}

		/// <summary>Save the item.</summary>
		/// <returns>The result of the operation.</returns>
		protected override async Task<AuthorizationScopeResourceItemCollection> SaveItemAsync(AuthorizationScopeResourceItemCollection item)
		{
			// The whole collection is saved in one SaveItemsAsync call, and the returned
			// collection replaces the argument.
			item = await item.SaveItemsAsync().ConfigureAwait(false);
			return item;
		}

		#endregion
	}
}
