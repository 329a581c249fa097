/*
 * Where an item sits relative to a sibling: the same place, before or after.
 */
namespace Zendenia.Data
{
	public enum TreeItemSiblingRelativePosition
	{
		SamePosition,
		Before,
		After
	}
}
