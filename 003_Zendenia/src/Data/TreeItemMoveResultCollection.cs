using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of multiple tree item move results.
	/// </summary>
	public class TreeItemMoveResultCollection : Collection<TreeItemMoveResult>
	{
	}
}
