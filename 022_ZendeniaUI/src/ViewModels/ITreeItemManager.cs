/*
 * Supplies the child items of a given tree item asynchronously.
 */
using System.Threading.Tasks;
using Zendenia.UI.Entities;

namespace Zendenia.UI.ViewModels
{
	public interface ITreeItemManager
	{
		#region Public Methods

		Task<TreeItemCollection> GetChildItemsAsync(TreeItem parent);

		#endregion
	}
}
