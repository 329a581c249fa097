/*
 * Wires FilterContext items and their FilterContextCollection container into the generic list view
 * model base.
 */
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class FilterContextCollectionViewModel : EntityListViewModelBase<FilterContextCollection, FilterContext>
	{
		/// <summary>
		/// Matches the name that FilterContextViewModel returns.
		/// </summary>
		protected override string ViewModelResource => "FilterContext";
	}
}
