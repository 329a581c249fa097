/*
 * Wires UserConfiguration items and their UserConfigurationCollection container into the generic
 * list view model base.
 */
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class UserConfigurationCollectionViewModel : EntityListViewModelBase<UserConfigurationCollection, UserConfiguration>
	{
		/// <summary>
		/// The override is the class's only member, so all list behaviour comes from the base.
		/// </summary>
		protected override string ViewModelResource => "UserConfiguration";
	}
}
