/*
 * Single-item view model for an action option, sharing its resource key with the list view model.
 */
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class ActionOptionViewModel : EntityViewModelBase<ActionOption>
	{
		#region Constructors

		#endregion

		#region MvxViewModel

		protected override string ViewModelResource { get { return @"ActionOption"; } }

		#endregion
	}
}
