using System;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>This class defines the view model of a collection.</summary>
	public class AuthorizationScopeResourceActionCollectionViewModel : ViewModels.Core.EntityListViewModelBase<AuthorizationScopeResourceActionCollection, AuthorizationScopeResourceAction>
	{
		#region Methods - Protected

		/// <summary>Returns the resource name of the view model.</summary>
		protected override string ViewModelResource
		{
			get
			{
				// Shares its resource key with the single-action view model, so list and item
				// screens resolve the same display resource.
				return "AuthorizationScopeResourceAction";
			}
		}

		/// <summary>Save the item.</summary>
		/// <returns>The result of the operation.</returns>
		protected override async Task<AuthorizationScopeResourceActionCollection> SaveItemAsync(AuthorizationScopeResourceActionCollection item)
		{
			// The collection saves through SaveItemsAsync, its own plural save, and the returned
			// collection replaces the one passed in.
			item = await item.SaveItemsAsync().ConfigureAwait(false);
			return item;
		}

		#endregion
	}
}
