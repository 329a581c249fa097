namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Specifies how the visible status is updated to other tree items.
	/// </summary>
	public enum TreeItemVisibleBehavior
	{
		/// <summary>
		/// Visible status is not affecting other tree items.
		/// </summary>
		None = 0,
		/// <summary>
		/// Visible status is applied to all child tree items.
		/// </summary>
		PropagateDown
	}
}
