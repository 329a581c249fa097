/*
 * Holds the selection of a tree control over a TreeItemCollection in two forms kept in step: the
 * selected TreeItem array and the list of their ids. Setting ids from outside reapplies them to
 * the tree through TreeManager, while ApplySelectItems and ClearSelectItems take a selection from
 * the tree into both forms and raise SelectedItemsChanged. Initialize has to run after TreeItems
 * and the options are set; until then, assigning SelectedItemIds only stores the ids. In
 * single-selection mode SelectedValue maps the one selected item to the value at
 * SelectedValuePath, and child items load on demand through TreeItemManager.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Collections;
using Zendenia.UI.Entities;

namespace Zendenia.UI.ViewModels
{
	public class TreeControlViewModel : ControlViewModelBase
	{
		public event EventHandler SelectedItemsChanged;

		#region Variables

		private TreeItem _ActiveTreeItem = null;
		private bool _AllowMultipleSelections = false;
		private bool _OnlyAllowChildSelection = false;
		private bool _ExpandAllNodes = false;
		private TreeItemSelectedBehavior _SelectedBehavior = TreeItemSelectedBehavior.None;
		private TreeItemNameType _SelectedItemsTextType = TreeItemNameType.Name;
		private TreeItemCollection _TreeItems = null;
		/// <summary>
		/// This array and _SelectedItemIds describe the same selection; SetSelectedItems and
		/// SetSelectedItemIds keep them in step.
		/// </summary>
		private TreeItem[] _SelectedItems = null;
		private IEnumerable<string> _SelectedItemIds = null;
		private string _SelectedValuePath = null;
		/// <summary>
		/// Set at the end of Initialize; before that, id changes are only stored and not applied to
		/// the tree.
		/// </summary>
		private bool _IsInitialized = false;

		#endregion

		#region Properties

		public ITreeItemManager TreeItemManager { get; set; }

		public TreeItem ActiveTreeItem
		{
			get { return this._ActiveTreeItem; }
			set
			{
				this._ActiveTreeItem = value;
				this.RaisePropertyChanged("ActiveTreeItem");
			}
		}

		public bool AllowMultipleSelections
		{
			get { return this._AllowMultipleSelections; }
			set
			{
				this._AllowMultipleSelections = value;
				this.RaisePropertyChanged("AllowMultipleSelections");
			}
		}

		public bool OnlyAllowChildSelection
		{
			get { return this._OnlyAllowChildSelection; }
			set
			{
				this._OnlyAllowChildSelection = value;
				this.RaisePropertyChanged("OnlyAllowChildSelection");
			}
		}

		public bool ExpandAllNodes
		{
			get { return this._ExpandAllNodes; }
			set
			{
				this._ExpandAllNodes = value;
				this.RaisePropertyChanged("ExpandAllNodes");
			}
		}

		public TreeItemSelectedBehavior SelectedBehavior
		{
			get { return this._SelectedBehavior; }
			set
			{
				this._SelectedBehavior = value;
				this.RaisePropertyChanged("SelectedBehavior");
			}
		}

		public TreeItemNameType SelectedItemsTextType
		{
			get { return this._SelectedItemsTextType; }
			set
			{
				this._SelectedItemsTextType = value;
				this.RaisePropertyChanged("SelectedItemsTextType");
			}
		}

		public TreeItemCollection TreeItems
		{
			get { return this._TreeItems; }
			set
			{
				this._TreeItems = value;
				this.RaisePropertyChanged("TreeItems");
			}
		}

		public IEnumerable<TreeItem> SelectedItems
		{
			get { return this._SelectedItems; }
		}

		public IEnumerable<string> SelectedItemIds
		{
			get { return this._SelectedItemIds; }
			set
			{
				this.SetSelectedItemIds(value, true);
			}
		}

		public string SelectedItemsText
		{
			get
			{
				// A null or empty selection gives no text.
				if (this._SelectedItems == null)
					return null;
				if (this._SelectedItems.Length == 0)
					return null;

				if (this.AllowMultipleSelections)
				{
					// More than three selected items are cut to the first three plus ", ...", so
					// five items named A to E give "A, B, C, ...".
					if (this._SelectedItems.Length > 3)
						return this._SelectedItems.Take(3).JoinToString(", ", true, o => TreeManager.GetName(o, this.SelectedItemsTextType)) + ", ...";
					else
						return this._SelectedItems.JoinToString(", ", true, o => TreeManager.GetName(o, this.SelectedItemsTextType));
				}
				else
					return TreeManager.GetName(this.SelectedItems.FirstOrDefault(), this.SelectedItemsTextType);
			}
		}

		public object SelectedValue
		{
			get
			{
				// Only defined in single-selection mode; it reads the property at
				// SelectedValuePath from the selected item's DataItem through the code manager.
				if (this.AllowMultipleSelections)
					return null;
				if (this.SelectedItems?.FirstOrDefault() == null)
					return null;
				else
					return Zendenia.SystemContext.Current.CodeManager.GetPropertyValue(this.SelectedItems.FirstOrDefault().DataItem, this.SelectedValuePath);
			}
			set
			{
				// Looks up the tree item whose data item holds this value at SelectedValuePath; no
				// match leaves an empty id list, which clears the selection.
				if (this.AllowMultipleSelections)
					return;
				var values = new List<string>();
				var item = TreeManager.FindItemFromDataItemValue(this.TreeItems, value, this.SelectedValuePath);
				if (item != null)
					values.Add(item.Id);
				// Goes through SelectedItemIds so the ids are reapplied to the tree once it is
				// initialized.
				this.SelectedItemIds = values;
			}
		}

		public string SelectedValuePath
		{
			get { return this._SelectedValuePath; }
			set
			{
				// An equal path returns early, so no change notification is raised.
				if (this._SelectedValuePath == value)
					return;
				this._SelectedValuePath = value;
				this.RaisePropertyChanged("SelectedValuePath");
			}
		}

		#endregion

		#region Methods

		public bool ApplySelectItems()
		{
			// Multiple selection takes whatever TreeManager.FindItems returns for the whole tree;
			// single selection takes the active item and returns false when it is missing or not
			// selectable.
			if (this.AllowMultipleSelections)
			{
				var selectedItems = TreeManager.FindItems(this.TreeItems, null, true, null, null, null);
				this.SetSelectedItems(selectedItems, true);
				return true;
			}
			else if (this.ActiveTreeItem?.IsSelectable == true)
			{
				this.SetSelectedItem(this.ActiveTreeItem, true);
				return true;
			}
			else
				return false;
		}

		public void ClearSelectItems()
		{
			// Resets values on every item through TreeManager, then raises TreeItems by hand
			// because the collection instance itself did not change.
			TreeManager.SetValues(this.TreeItems, null, null, false, null, null);
			this.RaisePropertyChanged("TreeItems");
			if (this.AllowMultipleSelections == false)
				this.ActiveTreeItem = null;
			// Passing null clears both the array and the ids and raises SelectedItemsChanged.
			this.SetSelectedItems(null, true);
		}

		public void Initialize()
		{
			// Applies the stored ids to the tree with the raisePropertyChanged argument false, so
			// items raise no change notifications here.
			this.InitializeSelectedItems(true, true, false);
			if (this.OnlyAllowChildSelection)
			{
				// The found parent items get false in the argument slot that
				// InitializeSelectedItems fills with isSelectable, so with OnlyAllowChildSelection
				// they can no longer be chosen.
				var parents = TreeManager.FindItems(this.TreeItems, null, null, null, null, true);
				TreeManager.SetValues(parents, null, null, null, false, null, false, true, true);
			}
			TreeManager.SetSelectedBehavior(this.TreeItems, this.SelectedBehavior);
			// Full names are computed only in single-selection mode.
			if (this.AllowMultipleSelections == false)
				TreeManager.SetFullNames(this.TreeItems);
			this._IsInitialized = true;
		}

		public async Task LoadChildItemsAsync(TreeItem parent)
		{
			// Loads children once: a null parent or one already loaded is skipped, and without a
			// TreeItemManager IsLoaded stays false so a later call can try again.
			if (parent?.IsLoaded == false)
			{
				if (this.TreeItemManager != null)
				{
					var items = await this.TreeItemManager.GetChildItemsAsync(parent);
					parent.LoadChildItems(items);
					parent.IsLoaded = true;
				}
			}
		}

		private void InitializeSelectedItems(bool? isSelectable, bool? isVisible, bool raisePropertyChanged)
		{
			// The first pass applies expansion, selectability and visibility to every item; the
			// second applies SelectedItemIds.
			TreeManager.SetValues(this.TreeItems, null, this.ExpandAllNodes, null, isSelectable, isVisible, true, raisePropertyChanged, true);
			TreeManager.SetValues(this.TreeItems, null, null, true, null, null, true, raisePropertyChanged, true, this.SelectedItemIds);

			// When not all nodes are expanded, the parents of the selected items get true in the
			// slot the first pass fills with ExpandAllNodes, so the selection is shown opened.
			if (this.ExpandAllNodes == false)
			{
				var parents = TreeManager.FindParents(this.TreeItems, this.SelectedItemIds, true);
				if (parents.Any())
					TreeManager.SetValues(parents, null, true, null, null, null, false, raisePropertyChanged, true);
			}

			this._SelectedItems = TreeManager.FindItems(this.TreeItems, this.SelectedItemIds);
			this.RaisePropertyChanged("SelectedItems");
			this.RaisePropertyChanged("SelectedItemsText");

			// In single mode the first selected item becomes the active item, or null when no id
			// matched.
			if (this.AllowMultipleSelections == false)
				this.ActiveTreeItem = this._SelectedItems.FirstOrDefault();
		}

		private void OnSelectedItemsChanged()
		{
			if (this.SelectedItemsChanged != null)
				this.SelectedItemsChanged(this, new EventArgs());
		}

		private void SetSelectedItem(TreeItem item, bool raiseSelectedItemsChanged)
		{
			this.SetSelectedItems(new[] { item }, raiseSelectedItemsChanged);
		}

		private void SetSelectedItems(TreeItem[] items, bool raiseSelectedItemsChanged)
		{
			// The ids are derived from the items here, so initializeSelectedItems is false and the
			// tree is not marked again.
			this._SelectedItems = items;
			this.RaisePropertyChanged("SelectedItems");
			this.RaisePropertyChanged("SelectedItemsText");

			if (this._SelectedItems != null)
				this.SetSelectedItemIds(this._SelectedItems.Select(o => o.Id), false);
			else
				this.SetSelectedItemIds(null, false);

			if (raiseSelectedItemsChanged)
				this.OnSelectedItemsChanged();
		}

		private void SetSelectedItemIds(IEnumerable<string> ids, bool initializeSelectedItems)
		{
			this._SelectedItemIds = ids;
			this.RaisePropertyChanged("SelectedItemIds");

			if (initializeSelectedItems)
			{
				// Before Initialize the ids are only kept for Initialize to apply, and
				// SelectedValue is not raised either.
				if (!this._IsInitialized)
					return;
				this.InitializeSelectedItems(null, null, true);
			}

			// SelectedValue depends on the ids only in single-selection mode.
			if (this.AllowMultipleSelections == false)
				this.RaisePropertyChanged("SelectedValue");
		}

		#endregion
	}
}
