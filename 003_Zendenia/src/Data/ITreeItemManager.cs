/*
 * Loads one tree item by id, or the children of a parent id, asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.Data
{
	public interface ITreeItemManager
	{
		#region Public Methods

		Task<object> GetItemAsync(string id);
		Task<IEnumerable> GetChildrenAsync(string parentId);

		#endregion
	}
}
