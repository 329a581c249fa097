namespace Zendenia.Data
{
	/// <summary>
	/// Represents the new place of a tree item after a move.
	/// </summary>
	public class TreeItemMoveResult
	{
	}
}
