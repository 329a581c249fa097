/*
 * Keeps a browser-like history of MvvmCross view-model requests. Each HistoryItem holds at most
 * one request per region name, compared ignoring case. HistoryItemCollection orders these entries
 * with a CurrentIndex cursor and an optional MaxCount cap. A move first reads the region names of
 * the entry being left, then shifts the cursor, then hands the new entry's requests for those
 * regions to PresentationManager.ShowViewModels.
 */
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Core.ViewModels;
using Zendenia.UI.ViewModels;

namespace Zendenia.UI.Navigation
{
   public class HistoryRegionItemCollection : Collection<HistoryRegionItem>
   {
      #region Methods

      /// <summary>
      /// Refuses null items and any item whose region name is already present, ignoring case, so
      /// the first request recorded for a region in an entry is kept.
      /// </summary>
      public bool AddItem(HistoryRegionItem item)
      {
         if (item == null) return false;
         if (GetItem(item.RegionName) != null) return false;
         Add(item);
         return true;
      }
      public HistoryRegionItem GetItem(string regionName)
      {
         if (string.IsNullOrWhiteSpace(regionName)) return null;
         // A blank name matches nothing; otherwise the first item whose name is equal, ignoring
         // case, is returned.
         return this.Where(o => o.RegionName.Equals(regionName, System.StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
      }
      public string[] GetRegionNames()
      {
         return this.Select(o => o.RegionName).Distinct(System.StringComparer.OrdinalIgnoreCase).ToArray();
      }
      /// <summary>
      /// A null array applies no filter and returns every request in insertion order. Otherwise
      /// only requests whose region appears in the array, ignoring case, are kept, so an empty
      /// array yields none.
      /// </summary>
      public MvxViewModelRequest[] GetViewModelRequests(string[] regionNames)
      {
         var list = new System.Collections.Generic.List<MvxViewModelRequest>();

         if (regionNames != null)
         {
            foreach (var item in this)
            {
               if (regionNames.Contains(item.RegionName, System.StringComparer.OrdinalIgnoreCase)) list.Add(item.Request);
            }
         }
         else
         {
            foreach (var item in this)
            {
               list.Add(item.Request);
            }
         }

         return list.ToArray();
      }

      #endregion
   }
   public class HistoryRegionItem
   {
      #region Methods

      /// <summary>
      /// Copies each property the code manager returns for the parameter's type into the request's
      /// string parameters, overwriting keys of the same name. A property whose value is null has
      /// its key removed instead. Nothing happens when the parameter or the request is null.
      /// </summary>
      public void SetRequestParameterValue(object parameter)
      {
         if (parameter == null) return;
         if (Request == null) return;
         if (Request.ParameterValues == null) Request.ParameterValues = new System.Collections.Generic.Dictionary<string, string>();

         var type = parameter.GetType();
         var codeManager = Zendenia.SystemContext.Current.CodeManager;

         foreach (var propertyInfo in codeManager.GetProperties(type, null, null, true, null))
         {
            var value = codeManager.GetPropertyValue(parameter, propertyInfo);
            if(value != null)
            {
               Request.ParameterValues[propertyInfo.Name] = value.ToString();
            }
            else
            {
               Request.ParameterValues.Remove(propertyInfo.Name);
            }
         }
      }
      /// <summary>
      /// Sets one string parameter and creates the dictionary on first use; a null request is
      /// ignored.
      /// </summary>
      public void SetRequestParameterValue(string key, string value)
      {
         if (Request == null) return;
         if (Request.ParameterValues == null) Request.ParameterValues = new System.Collections.Generic.Dictionary<string, string>();
         Request.ParameterValues[key] = value;
      }

      #endregion

      #region Properties

      public MvxViewModelRequest Request { get; set; }
      public string RegionName { get; set; }

      #endregion
   }
   public class HistoryItem
   {
      #region Methods

      public bool AddRegionItem(HistoryRegionItem item)
      {
         return RegionItems.AddItem(item);
      }
      public string[] GetRegionNames()
      {
         return RegionItems.GetRegionNames();
      }
      public MvxViewModelRequest[] GetViewModelRequests(string[] regionNames)
      {
         return RegionItems.GetViewModelRequests(regionNames);
      }

      #endregion

      #region Properties

      private HistoryRegionItemCollection _RegionItems;
      /// <summary>
      /// Created on first read, so it is never null.
      /// </summary>
      public HistoryRegionItemCollection RegionItems
      {
         get
         {
            if (_RegionItems == null) _RegionItems = new HistoryRegionItemCollection();
            return _RegionItems;
         }
      }

      #endregion
   }
   public class HistoryItemCollection : Collection<HistoryItem>
   {
      #region Methods

      public bool AddItem(HistoryItem state)
      {
         return AddItem(state, true);
      }
      /// <summary>
      /// With setAsCurrentItem, entries after the cursor are removed, the new entry is appended and
      /// the cursor moves onto it. For example, Count 5 and CurrentIndex 2 removes indexes 4 and 3,
      /// appends at index 3 and sets CurrentIndex to 3. The cursor is set after Add, so any
      /// trimming by MaxCount has already happened.
      /// </summary>
      public bool AddItem(HistoryItem state, bool setAsCurrentItem)
      {
         if (state == null) return false;

         if (setAsCurrentItem)
         {
            for (var index = Count - 1; index >= CurrentIndex + 1; index--)
               RemoveAt(index);
            Add(state);
            CurrentIndex = Count - 1;
         }
         else
         {
            Add(state);
         }

         return true;
      }
      /// <summary>
      /// Puts the region request into the current entry when that region is still free there.
      /// Otherwise it starts a new entry and makes it current, which drops any forward entries.
      /// Blank region names are refused.
      /// </summary>
      public bool AddItem(HistoryRegionItem state)
      {
         if (state == null) return false;
         if (string.IsNullOrWhiteSpace(state.RegionName)) return false;

         if (CurrentItem != null)
         {
            if (CurrentItem.AddRegionItem(state)) return true;
         }

         var item = new HistoryItem();
         if (!item.AddRegionItem(state)) return false;
         return AddItem(item);
      }
      protected override void InsertItem(int index, HistoryItem item)
      {
         base.InsertItem(index, item);

         // Removes the oldest entries from the front until Count fits; with MaxCount 3, the fourth
         // insert drops index 0. CurrentIndex is not shifted here.
         if (MaxCount != null)
         {
            while (MaxCount < Count)
            {
               RemoveAt(0);
            }
         }
      }
      public bool RemoveLastItem()
      {
         var index = Count - 1;
         if (index < 0) return false;
         RemoveAt(index);
         // A cursor on or past the removed slot moves back one. Removing the only entry asks for
         // -1, which the setter clamps to 0.
         if (CurrentIndex >= index) CurrentIndex = index - 1;
         return true;
      }
      public bool GoBack()
      {
         if (!CanGoBack) return false;
         // Region names are taken before the cursor moves, so only the regions the entry being
         // left shows are refilled. If the current entry holds Main and Side and the previous one
         // holds Main and Footer, only Main's request is shown.
         var regionNames = GetRegionNames();
         CurrentIndex -= 1;
         ShowViewModels(regionNames);
         return true;
      }
      public bool GoForward()
      {
         if (!CanGoForward) return false;
         var regionNames = GetRegionNames();
         CurrentIndex += 1;
         ShowViewModels(regionNames);
         return true;
      }
      public bool GoToPosition(int index)
      {
         return GoToPosition(index, true);
      }
      /// <summary>
      /// An out-of-range index fails without moving the cursor; with showViewModel false, the
      /// cursor moves but nothing is shown.
      /// </summary>
      public bool GoToPosition(int index, bool showViewModel)
      {
         if (index < 0) return false;
         if (index >= Count) return false;
         var regionNames = GetRegionNames();
         CurrentIndex = index;
         if (showViewModel) ShowViewModels(regionNames);
         return true;
      }
      public bool Refresh()
      {
         if (!CanRefresh) return false;
         var regionNames = GetRegionNames();
         ShowViewModels(regionNames);
         return true;
      }

      private string[] GetRegionNames()
      {
         // A null result makes GetViewModelRequests return every request of the target entry.
         if (CurrentItem == null) return null;
         return CurrentItem.GetRegionNames();
      }
      private void ShowViewModels(string[] regionNames)
      {
         if (CurrentItem == null) return;
         PresentationManager.ShowViewModels(CurrentItem.GetViewModelRequests(regionNames));
      }

      #endregion

      #region Properties

      private int _CurrentIndex;
      private int? _MaxCount;
      public bool CanGoBack
      {
         get
         {
            return CurrentIndex > 0;
         }
      }
      public bool CanGoForward
      {
         get
         {
            return Count > CurrentIndex + 1;
         }
      }
      public bool CanRefresh
      {
         get
         {
            if (CurrentItem == null) return false;
            return true;
         }
      }
      public int CurrentIndex
      {
         get
         {
            return _CurrentIndex;
         }
         // Clamps the value to the range 0 through Count - 1; on an empty collection, any value
         // that is not negative stores -1.
         private set
         {
            if (value < 0)
            {
               _CurrentIndex = 0;
               return;
            }
            if (value >= Count)
            {
               _CurrentIndex = Count - 1;
               return;
            }
            _CurrentIndex = value;
         }
      }
      public HistoryItem CurrentItem
      {
         get
         {
            if (Count == 0) return null;
            // Guards against a cursor left past the end, for example after the inherited Clear or
            // RemoveAt, which do not move CurrentIndex.
            if (Count <= CurrentIndex) return null;
            return this[CurrentIndex];
         }
      }
      /// <summary>
      /// Null means no limit; a smaller value takes effect only at the next insertion.
      /// </summary>
      public int? MaxCount
      {
         get
         {
            return _MaxCount;
         }
         set
         {
            _MaxCount = value;
         }
      }

      #endregion
   }
}
