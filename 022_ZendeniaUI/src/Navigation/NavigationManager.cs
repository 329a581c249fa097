/*
 * Wraps a lazily created HistoryItemCollection and turns its operations into application-wide
 * navigation, announced by NavigationMessage through EventManager. Every public change or move to
 * the history runs only while CurrentNavigationAction is None. Moves set their own action while
 * they run and reset it in a finally block, so calls that arrive meanwhile return without effect.
 * Adds, removals and moves publish a message only when the history reports success; clearing
 * always publishes one.
 */
using System.Collections.Generic;
using Zendenia.Serialization;
using Zendenia.UI.Messaging;

namespace Zendenia.UI.Navigation
{
   public class NavigationManager : INavigationManager
   {
      /// <summary>
      /// Key looked up in a request's presentation values to decide whether the shown request is
      /// recorded in history.
      /// </summary>
      public const string AddToHistoryParameter = "AddToHistory";

      #region Methods

      public void AddHistoryItem(HistoryItem state)
      {
         AddHistoryItem(state, true);
      }
      /// <summary>
      /// Ignored while a navigation move runs, so calls arriving during that move leave the history
      /// unchanged. Passing setAsCurrentSource false appends the entry without moving the cursor or
      /// dropping forward entries.
      /// </summary>
      public void AddHistoryItem(HistoryItem state, bool setAsCurrentSource)
      {
         switch (CurrentNavigationAction)
         {
            case NavigationAction.None:
               break;
            default:
               return;
         }
         if (!History.AddItem(state, setAsCurrentSource)) return;
         OnNavigationEvent(NavigationEventType.AddedHistoryItem);
      }
      public void AddHistoryItem(HistoryRegionItem state)
      {
         switch (CurrentNavigationAction)
         {
            case NavigationAction.None:
               break;
            default:
               return;
         }
         if (!History.AddItem(state)) return;
         OnNavigationEvent(NavigationEventType.AddedHistoryItem);
      }
      /// <summary>
      /// Publishes RemovedHistoryItem even when the history was already empty. CurrentHistoryItem
      /// returns null until a new entry is added.
      /// </summary>
      public void ClearHistoryItems()
      {
         switch (CurrentNavigationAction)
         {
            case NavigationAction.None:
               break;
            default:
               return;
         }
         History.Clear();
         OnNavigationEvent(NavigationEventType.RemovedHistoryItem);
      }
      /// <summary>
      /// Returns null for an index at or past the end.
      /// </summary>
      public HistoryItem GetHistoryItem(int index)
      {
         if (History.Count > index) return History[index];
         return null;
      }
      public void RemoveLastHistoryItem()
      {
         switch (CurrentNavigationAction)
         {
            case NavigationAction.None:
               break;
            default:
               return;
         }
         if (!History.RemoveLastItem()) return;
         OnNavigationEvent(NavigationEventType.RemovedHistoryItem);
      }
      public void GoBack()
      {
         switch (CurrentNavigationAction)
         {
            case NavigationAction.None:
               break;
            default:
               return;
         }
         try
         {
            // The action is set before the move and reset in finally, even when History returns
            // false or throws. An early return skips the Navigated message but still passes
            // through finally.
            CurrentNavigationAction = NavigationAction.GoBack;
            if (!History.GoBack()) return;
         }
         finally
         {
            CurrentNavigationAction = NavigationAction.None;
         }
         OnNavigationEvent(NavigationEventType.Navigated);
      }
      public void GoForward()
      {
         switch (CurrentNavigationAction)
         {
            case NavigationAction.None:
               break;
            default:
               return;
         }
         try
         {
            CurrentNavigationAction = NavigationAction.GoForward;
            if (!History.GoForward()) return;
         }
         finally
         {
            CurrentNavigationAction = NavigationAction.None;
         }
         OnNavigationEvent(NavigationEventType.Navigated);
      }
      public bool GoToPosition(int index)
      {
         return GoToPosition(index, true);
      }
      /// <summary>
      /// Returns false when another move is running or the index is out of range; returns true only
      /// after the Navigated message is published.
      /// </summary>
      public bool GoToPosition(int index, bool showViewModel)
      {
         switch (CurrentNavigationAction)
         {
            case NavigationAction.None:
               break;
            default:
               return false;
         }
         try
         {
            CurrentNavigationAction = NavigationAction.GoToPosition;
            if (!History.GoToPosition(index, showViewModel)) return false;
         }
         finally
         {
            CurrentNavigationAction = NavigationAction.None;
         }
         OnNavigationEvent(NavigationEventType.Navigated);
         return true;
      }
      public bool Refresh()
      {
         switch (CurrentNavigationAction)
         {
            case NavigationAction.None:
               break;
            default:
               return false;
         }
         try
         {
            CurrentNavigationAction = NavigationAction.Refresh;
            if (!History.Refresh()) return false;
         }
         finally
         {
            CurrentNavigationAction = NavigationAction.None;
         }
         OnNavigationEvent(NavigationEventType.Navigated);
         return true;
      }

      /// <summary>
      /// Missing presentation values or a missing AddToHistory key mean the request is recorded.
      /// Otherwise the stored string decides, converted by ToBoolean with true as its argument.
      /// </summary>
      public static bool AddToHistory(IDictionary<string, string> index)
      {
         if (index == null) return true;
         if (!index.ContainsKey(AddToHistoryParameter)) return true;
         return index[AddToHistoryParameter].ToBoolean(true);
      }

      public override string ToString()
      {
         return "NavigationManager";
      }

      #endregion

      #region Private

      private HistoryItemCollection _History;
      private HistoryItemCollection History
      {
         get
         {
            if (_History == null) _History = new HistoryItemCollection();
            return _History;
         }
      }

      /// <summary>
      /// Each notification carries this manager as sender, along with the event type.
      /// </summary>
      private void OnNavigationEvent(NavigationEventType type)
      {
         EventManager.Publish(new NavigationMessage(this) { NavigationEventType = type });
      }

      #endregion

      #region Properties

      private NavigationAction _CurrentNavigationAction;

      public bool CanGoBack
      {
         get { return History.CanGoBack; }
      }
      public bool CanGoForward
      {
         get { return History.CanGoForward; }
      }
      public bool CanRefresh
      {
         get { return History.CanRefresh; }
      }
      public HistoryItem CurrentHistoryItem
      {
         get
         {
            return History.CurrentItem;
         }
      }
      public NavigationAction CurrentNavigationAction
      {
         get
         {
            return _CurrentNavigationAction;
         }
         private set
         {
            _CurrentNavigationAction = value;
         }
      }
      public int HistoryItemCount
      {
         get { return History.Count; }
      }
      /// <summary>
      /// Passed straight to the history; null removes the cap.
      /// </summary>
      public int? MaxHistoryItemCount
      {
         get
         {
            return History.MaxCount;
         }
         set
         {
            History.MaxCount = value;
         }
      }

      #endregion
   }
}
