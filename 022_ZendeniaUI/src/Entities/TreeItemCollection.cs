using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a collection of tree items.
	/// </summary>
	public sealed class TreeItemCollection : BusinessBaseCollection<TreeItem>
	{
		#region Properties

		/// <summary>
		/// Gets the total number of children in the collection.
		/// </summary>
		public int TotalChildCount
		{
			get
			{
				// Counts direct entries plus all their descendants; with three entries each having
				// two nested entries, the result is 9.
				int count = this.Count;
				foreach (var item in this)
				{
					count = count + item.TotalChildCount;
				}
				return count;
			}
		}

		#endregion

		#region "Methods"

		/// <summary>
		/// Accepts all changes.
		/// </summary>
		public void AcceptChanges()
		{
			AcceptChanges(null);
		}
		/// <summary>
		/// Accepts all changes as specified by the settings.
		/// </summary>
		public void AcceptChanges(AcceptChangesSettings acceptChangesSettings)
		{
			// Pending deletions are forgotten before every entry commits its own changes.
			this.DeletedItemKeys.Clear();
			foreach (var item in this)
			{
				item.AcceptChanges(acceptChangesSettings);
			}
		}
		/// <summary>
		/// Adds a new tree item to the collection.
		/// </summary>
		public TreeItem Add(string id, string name, string parentId, int displayPosition)
		{
			return Add(id, name, parentId, displayPosition, true);
		}
		/// <summary>
		/// Adds a new tree item to the collection.
		/// </summary>
		public TreeItem Add(string id, string name, string parentId, int displayPosition, bool isSelected)
		{
			return Add(id, name, parentId, displayPosition, isSelected, null);
		}
		/// <summary>
		/// Adds a new tree item to the collection.
		/// </summary>
		public TreeItem Add(string id, string name, string parentId, int displayPosition, bool isSelected, object dataItem)
		{
			TreeItem result;

			result = TreeItem.CreateTreeItem(id, name, parentId, displayPosition, isSelected, dataItem);
			this.Add(result);
			return result;
		}
		/// <summary>
		/// Adds a new tree item to the collection.
		/// </summary>
		public TreeItem Add(string id, string name, string parentId, int displayPosition, bool isSelected, object dataItem, string groupName, string code, string description)
		{
			TreeItem result;

			result = TreeItem.CreateTreeItem(id, name, parentId, displayPosition, isSelected, dataItem, groupName, code, description);
			this.Add(result);
			return result;
		}
		/// <summary>
		/// Adds items to the collection.
		/// </summary>
		public void AddItems(IEnumerable<IItem> items, string parentId)
		{
			if (items == null)
				return;

			int displayPosition;
			// New entries continue after the highest existing position; with existing positions 1,
			// 4 and 2, numbering starts at 5. An empty collection starts at 1.
			if (this.Count > 0)
				displayPosition = this.Select(o => o.DisplayPosition).Max() + 1;
			else
				displayPosition = 1;

			// Notifications stay suppressed while the batch is added, and a single Reset is raised
			// at the end instead of one event per item.
			using (var settings = new BusinessCollectionSettingsManager(this, BusinessCollectionSettings.CreateSettingsNone()))
			{
				foreach (var item in items)
				{
					this.Add(item.Id, item.Name, parentId, displayPosition, true, item);
					displayPosition = displayPosition + 1;
				}
			}
			this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}
		/// <summary>
		/// Creates a copy of the collection.
		/// </summary>
		public TreeItemCollection Clone()
		{
			// Clone copies every row with its children, state and key.
			var copySettings = CopySettings.FullCopyAll();
			return Copy(copySettings);
		}
		/// <summary>
		/// Creates a copy of the collection.
		/// </summary>
		public TreeItemCollection Copy()
		{
			return Copy(null);
		}
		/// <summary>
		/// Creates a copy of the collection.
		/// </summary>
		public TreeItemCollection Copy(CopySettings copySettings)
		{
			var result = new TreeItemCollection();
			result.Import(this, copySettings);
			return result;
		}
		/// <summary>
		/// Imports items into the collection.
		/// </summary>
		/// <param name="items">The items to be imported.</param>
		public void Import(IEnumerable<TreeItem> items)
		{
			this.Import(items, null);
		}
		/// <summary>
		/// Imports items into the collection.
		/// </summary>
		/// <param name="items">The items to be imported.</param>
		/// <param name="copySettings">Settings to be used during the operation.</param>
		public void Import(IEnumerable<TreeItem> items, CopySettings copySettings)
		{
			TreeItem item;
			IListContextProvider list;
			BusinessCollectionSettings settings;
			ITotalRowCount totalRowCountProvider;

			if (items == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			else if (copySettings.MergeOption == MergeOption.None)
				return;

			if (copySettings.RaisePropertyChanged)
				settings = BusinessCollectionSettings.CreateSettingsAll();
			else
				settings = BusinessCollectionSettings.CreateSettingsNone();
			list = items as IListContextProvider;
			using (var localSettings = new BusinessCollectionSettingsManager(this, settings))
			{
				switch (copySettings.MergeOption)
				{
					case MergeOption.Append:
						foreach (var newItem in items)
						{
							item = newItem.Copy(copySettings);
							if (item != null)
								this.Add(item);
						}
						// Deleted keys are carried over only when the row filter includes deleted
						// rows and the source can supply them.
						if (copySettings.RowFilter.HasFlag(DataRowFilters.Deleted) && list != null)
						{
							foreach (var key in list.DeletedItemKeys)
							{
								this.DeletedItemKeys.Add(key);
							}
						}
						break;
					case MergeOption.Merge:
						// Incoming items are keyed by Id; entries whose Id is null stay in the
						// dictionary's values but can never match an existing entry, so they are
						// always appended as copies below.
						var newItems = items.ToDictionary(o => o.Id, true);
						var deletedItems = new List<TreeItem>();
						var usedIds = new HashSet<string>();
						foreach (var oldItem in this)
						{
							string id;

							id = oldItem.Id;
							// An existing entry matched by Id takes the incoming values in place,
							// which keeps its object identity for bound views; its Id is recorded
							// so the same incoming item is not added a second time.
							if (id != null && newItems.TryGetValue(id, out item))
							{
								oldItem.Import(item, copySettings);
								usedIds.Add(id);
							}
							else if (oldItem.DataRowStateIsDeleted == true)
							{
								deletedItems.Add(oldItem);
							}
							else if (list != null && list.DeletedItemKeys.Contains(id))
							{
								deletedItems.Add(oldItem);
							}
						}
						// Removals are collected first and done after the loop, because removing
						// while enumerating this collection would invalidate the enumerator.
						foreach (var deletedItem in deletedItems)
						{
							this.Remove(deletedItem);
						}
						foreach (var newItem in newItems.Values)
						{
							if (newItem.Id == null || !usedIds.Contains(newItem.Id))
							{
								item = newItem.Copy(copySettings);
								if (item != null)
									this.Add(item);
							}
						}
						break;
				}
				// The total row count is copied only when the source provides one; otherwise the
				// current value is left as it was.
				totalRowCountProvider = items as ITotalRowCount;
				if (totalRowCountProvider != null)
					this.TotalRowCount = totalRowCountProvider.TotalRowCount;
				// Item-level notifications may be suppressed by the settings scope, so one Reset
				// tells bound views to reread the whole list.
				this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}
		internal void PropagateDownSelected(bool isSelected, bool raisePropertyChanged, bool updateState)
		{
			int length;

			length = this.Count;
			// The count is read once, so entries added to this collection during propagation are
			// not visited.
			for (int i = 0; i < length; i++)
			{
				var item = this[i];
				item.PropagateDownSelected(isSelected, raisePropertyChanged, updateState, true);
			}
		}
		internal void PropagateDownVisible(bool isVisible, bool raisePropertyChanged, bool updateState)
		{
			int length;

			length = this.Count;
			for (int i = 0; i < length; i++)
			{
				var item = this[i];
				item.PropagateDownVisible(isVisible, raisePropertyChanged, updateState, true);
			}
		}

		#endregion
	}
}
