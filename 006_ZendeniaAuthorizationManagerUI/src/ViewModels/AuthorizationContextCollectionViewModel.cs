/*
 * List view model for authorization context collections, adding only the resource key the base
 * class reads; all other behaviour is inherited.
 */
using Zendenia.UI;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class AuthorizationContextCollectionViewModel : EntityListViewModelBase<AuthorizationContextCollection, AuthorizationContext>
	{
		#region Constructors

		#endregion

		#region MvxViewModel

		protected override string ViewModelResource { get { return @"AuthorizationContext"; } }

		#endregion
	}
}
