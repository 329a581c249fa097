/*
 * Actions and state changes a filter control can report, such as loaded items or busy state.
 */
namespace Zendenia.UI.ViewModels
{
	public enum FilterControlAction
	{
		ItemsLoaded = 0,
		ActiveItemChanged,
		SelectedItemsChanged,
		EditActiveItem,
		DeleteSelectedItems,
		CanDeleteChanged,
		CanEditChanged,
		IsBusyChanged,
	}
}
