/*
 * Wires Claim and ClaimCollection into the generic list view model base, which supplies all
 * behaviour.
 */
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class ClaimCollectionViewModel : EntityListViewModelBase<ClaimCollection, Claim>
	{
		protected override string ViewModelResource => "Claim";
	}
}
