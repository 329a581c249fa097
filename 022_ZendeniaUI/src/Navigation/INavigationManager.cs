/*
 * Items enter the history through AddHistoryItem, which can also make the new item current. They
 * leave singly from the end or all at once. GoBack, GoForward and Refresh each have a Can property
 * that tells whether they apply. MaxHistoryItemCount is null when no maximum is set.
 */
namespace Zendenia.UI.Navigation
{
	/// <summary>
	/// Keeps the navigation history and moves within it.
	/// </summary>
	public interface INavigationManager
	{
		bool CanGoBack { get; }
		bool CanGoForward { get; }
		bool CanRefresh { get; }
		HistoryItem CurrentHistoryItem { get; }
		NavigationAction CurrentNavigationAction { get; }
		int HistoryItemCount { get; }
		int? MaxHistoryItemCount { get; set; }

		void AddHistoryItem(HistoryItem state);
		void AddHistoryItem(HistoryItem state, bool setAsCurrentSource);
		void AddHistoryItem(HistoryRegionItem state);
		void ClearHistoryItems();
		HistoryItem GetHistoryItem(int index);
		void RemoveLastHistoryItem();
		void GoBack();
		void GoForward();
		bool GoToPosition(int index);
		bool GoToPosition(int index, bool showViewModel);
		bool Refresh();
	}
}
