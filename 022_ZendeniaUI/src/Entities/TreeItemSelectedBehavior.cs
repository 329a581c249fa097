/*
 * Options for spreading a tree item's selected state down to child items, up to parent items, or
 * both, with variants qualified by selection.
 */
namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Specifies how the selected status is updated to other tree items.
	/// </summary>
	public enum TreeItemSelectedBehavior
	{
		None = 0,
		PropagateDown,
		PropagateDownAndUp,
		PropagateDownAndUpSelected,
		PropagateUp,
		PropagateUpSelected,
		PropagateDownNotSelected,
		PropagateDownNotSelectedAndUp,
		PropagateDownNotSelectedAndUpSelected,
	}
}
