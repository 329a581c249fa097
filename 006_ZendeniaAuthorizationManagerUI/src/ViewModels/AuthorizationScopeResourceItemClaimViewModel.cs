using System;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>This class defines the view model of an item.</summary>
	public class AuthorizationScopeResourceItemClaimViewModel : ViewModels.Core.EntityViewModelBase<AuthorizationScopeResourceItemClaim>
	{
		#region Methods - Protected

		/// <summary>Returns the resource name of the view model.</summary>
		protected override string ViewModelResource
		{
			get
			{
				// Same key as the item-claim collection view model; keep the two in step.
				return "AuthorizationScopeResourceItemClaim";
			}
		}

		/// <summary>Save the item.</summary>
		/// <returns>The result of the operation.</returns>
		protected override async Task<AuthorizationScopeResourceItemClaim> SaveItemAsync(AuthorizationScopeResourceItemClaim item)
		{
			// Returns the result of the entity's own save; continuation may run off the UI context
			// because of ConfigureAwait(false).
			item = await item.SaveItemAsync().ConfigureAwait(false);
			return item;
		}

		#endregion
	}
}
