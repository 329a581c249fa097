using System;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>This class defines the view model of an item.</summary>
	public class AuthorizationScopeResourceActionClaimViewModel : ViewModels.Core.EntityViewModelBase<AuthorizationScopeResourceActionClaim>
	{
		#region Methods - Protected

		/// <summary>Returns the resource name of the view model.</summary>
		protected override string ViewModelResource
		{
			get
			{
				return "AuthorizationScopeResourceActionClaim";
			}
		}

		/// <summary>Save the item.</summary>
		/// <returns>The result of the operation.</returns>
		protected override async Task<AuthorizationScopeResourceActionClaim> SaveItemAsync(AuthorizationScopeResourceActionClaim item)
		{
			// ConfigureAwait(false) lets the continuation run off the captured context, so code
			// after the await must not touch UI-bound state directly.
			item = await item.SaveItemAsync().ConfigureAwait(false);
			// The saved instance is returned rather than the argument, so callers pick up whatever
			// the entity's save produced.
			return item;
		}

		#endregion
	}
}
