/*
 * List view model for scope exports; saving passes the whole collection to its own SaveItemsAsync
 * rather than using the inherited save.
 */
using System;
using System.Threading.Tasks;
using Zendenia.UI;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class AuthorizationScopeExportCollectionViewModel : EntityListViewModelBase<AuthorizationScopeExportCollection, AuthorizationScopeExport>
	{
		#region Constructors

		#endregion

		#region MvxViewModel

		protected override string ViewModelResource { get { return @"AuthorizationScopeExport"; } }

		#endregion

		#region Methods

		/// <summary>
		/// Returns what SaveItemsAsync produced, which need not be the same instance as item;
		/// ConfigureAwait(false) skips resuming on the calling context.
		/// </summary>
		protected override async Task<Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeExportCollection> SaveItemAsync(AuthorizationScopeExportCollection item)
		{
			var result = await item.SaveItemsAsync().ConfigureAwait(false);
			return result;
		}

		#endregion
	}
}
