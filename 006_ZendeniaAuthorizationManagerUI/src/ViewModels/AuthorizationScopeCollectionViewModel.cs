/*
 * List view model for authorization scopes that replaces the base save with a single save of the
 * whole collection.
 */
using System;
using System.Threading.Tasks;
using Zendenia.UI;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class AuthorizationScopeCollectionViewModel : EntityListViewModelBase<AuthorizationScopeCollection, AuthorizationScope>
	{
		#region Constructors

		#endregion

		#region MvxViewModel

		protected override string ViewModelResource { get { return @"AuthorizationScope"; } }

		#endregion

		#region Methods

		/// <summary>
		/// Delegates to the collection's SaveItemsAsync; ConfigureAwait(false) lets the
		/// continuation run off the UI context, which is harmless here because only the result is
		/// returned.
		/// </summary>
		protected override async Task<Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeCollection> SaveItemAsync(AuthorizationScopeCollection item)
		{
			var result = await item.SaveItemsAsync().ConfigureAwait(false);
			return result;
		}

		#endregion
	}
}
