/*
 * Wires Claim into the generic single-entity view model base, with the same resource name as the
 * list.
 */
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class ClaimViewModel : EntityViewModelBase<Claim>
	{
		protected override string ViewModelResource => "Claim";
	}
}
