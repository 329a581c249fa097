namespace Zendenia.Data
{
	/// <summary>
	/// Represents the new place of a tree item after a move.
	/// </summary>
	public class TreeItemMoveResult
	{
		#region Public Properties

		public string Id { get; set; }
		public string ParentId { get; set; }
		public int DisplayPosition { get; set; }

		#endregion
	}
}
