/*
 * List view model for action option collections; all list behaviour comes from the base class,
 * keyed by the resource name below.
 */
using Zendenia.UI;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class ActionOptionCollectionViewModel : EntityListViewModelBase<ActionOptionCollection, ActionOption>
	{
		#region Constructors

		#endregion

		#region MvxViewModel

		protected override string ViewModelResource { get { return @"ActionOption"; } }

		#endregion
	}
}
