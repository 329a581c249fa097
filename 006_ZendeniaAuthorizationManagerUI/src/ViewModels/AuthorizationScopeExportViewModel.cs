/*
 * Single-item view model for a scope export whose save is routed to the entity's own
 * SaveItemAsync.
 */
using System;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class AuthorizationScopeExportViewModel : EntityViewModelBase<AuthorizationScopeExport>
	{
		#region Constructors

		#endregion

		#region MvxViewModel

		protected override string ViewModelResource { get { return @"AuthorizationScopeExport"; } }

		#endregion

		#region Methods

		/// <summary>
		/// Unlike the collection view models, this saves one entity; because of
		/// ConfigureAwait(false) the continuation may resume off the UI thread.
		/// </summary>
		protected override async Task<Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeExport> SaveItemAsync(AuthorizationScopeExport item)
		{
			var result = await item.SaveItemAsync().ConfigureAwait(false);
			return result;
		}

		#endregion
	}
}
