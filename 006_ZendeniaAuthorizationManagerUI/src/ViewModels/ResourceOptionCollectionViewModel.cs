/*
 * Wires ResourceOption items and their ResourceOptionCollection container into the generic list
 * view model base.
 */
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class ResourceOptionCollectionViewModel : EntityListViewModelBase<ResourceOptionCollection, ResourceOption>
	{
		/// <summary>
		/// Matches the name that ResourceOptionViewModel returns.
		/// </summary>
		protected override string ViewModelResource => "ResourceOption";
	}
}
