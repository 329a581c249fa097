using System;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>This class defines the view model of an item.</summary>
	public class AuthorizationScopeResourceActionViewModel : ViewModels.Core.EntityViewModelBase<AuthorizationScopeResourceAction>
	{
		#region Methods - Protected

		/// <summary>Returns the resource name of the view model.</summary>
		protected override string ViewModelResource
		{
			get
			{
				// Same key as the action collection view model; renaming one without the other
				// splits their display resources.
				return "AuthorizationScopeResourceAction";
			}
		}

		/// <summary>Save the item.</summary>
		/// <returns>The result of the operation.</returns>
		protected override async Task<AuthorizationScopeResourceAction> SaveItemAsync(AuthorizationScopeResourceAction item)
		{
			// ConfigureAwait(false) means the rest of this method may run off the UI context; keep
			// it free of UI work.
			item = await item.SaveItemAsync().ConfigureAwait(false);
			return item;
		}

		#endregion
	}
}
