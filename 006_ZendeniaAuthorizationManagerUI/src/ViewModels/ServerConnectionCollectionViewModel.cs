/*
 * Wires ServerConnection items and their ServerConnectionCollection container into the generic
 * list view model base.
 */
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class ServerConnectionCollectionViewModel : EntityListViewModelBase<ServerConnectionCollection, ServerConnection>
	{
		/// <summary>
		/// Matches the name that ServerConnectionViewModel returns.
		/// </summary>
		protected override string ViewModelResource => "ServerConnection";
	}
}
