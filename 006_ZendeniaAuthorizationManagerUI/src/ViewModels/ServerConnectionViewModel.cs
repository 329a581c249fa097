/*
 * Wires ServerConnection into the generic single-entity view model base, adding just its resource
 * name.
 */
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class ServerConnectionViewModel : EntityViewModelBase<ServerConnection>
	{
		protected override string ViewModelResource => "ServerConnection";
	}
}
