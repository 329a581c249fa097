/*
 * Single-item view model for one authorization context; it shares its resource key with the
 * collection view model.
 */
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class AuthorizationContextViewModel : EntityViewModelBase<AuthorizationContext>
	{
		#region Constructors

		#endregion

		#region MvxViewModel

		protected override string ViewModelResource { get { return @"AuthorizationContext"; } }

		#endregion
	}
}
