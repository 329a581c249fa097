/*
 * Models one node of a selectable, expandable tree whose children sit in a TreeItemCollection,
 * with change tracking inherited from BusinessBase. Most setters compare the new value with the
 * backing field and call OnPropertyChanged only when it differs. Setting IsSelected or IsVisible
 * goes through PropagateDownSelected or PropagateDownVisible, which update this node and then,
 * depending on SelectedBehavior or VisibleBehavior, push the value into ChildItems. When a child
 * reports an IsSelected change, OnChildChanged recomputes this node's selection from its children.
 * Two private flags are raised around these passes so that the downward and upward passes do not
 * set each other off again.
 */
using Zendenia.Business;
using Zendenia.Data;
using System.Runtime.CompilerServices;

namespace Zendenia.UI.Entities
{
    /// <summary>
    /// A tree node that also takes part in BusinessBase change tracking, so edits to it or its
    /// children mark it dirty until AcceptChanges runs.
    /// </summary>
    public sealed class TreeItem : BusinessBase, IExtendedChildItem
    {
		#region Public Constructors

		/// <summary>
		/// Starts with an empty child collection rather than null, set through the private
		/// ChildItems setter so UpdateChildProperty sees the switch from null to the new
		/// collection.
		/// </summary>
		public TreeItem()
        {
            this.ChildItems = new TreeItemCollection();
        }

        #endregion
        #region Private Fields

        private string _Id;
        private string _FullName;
        private string _Name;
        private string _Code;
        private string _Description;
        private string _GroupName;
        private string _ParentId;
        private int _DisplayPosition;
        private bool _IsEnabled;
        private bool _IsExpanded;
        /// <summary>
        /// A new node counts as loaded; only setting IsLoaded to false swaps in the
        /// single-null-entry child collection.
        /// </summary>
        private bool _IsLoaded = true;
        private bool _IsSelected;
        private bool _IsSelectable = true;
        private bool _IsVisible = true;
        /// <summary>
        /// Left at the enum's default value, so a new node uses whichever selection behaviour that
        /// default names until one is assigned.
        /// </summary>
        private TreeItemSelectedBehavior _SelectedBehavior;
        /// <summary>
        /// Visibility changes reach the children by default; any other VisibleBehavior value stops
        /// them at this node.
        /// </summary>
        private TreeItemVisibleBehavior _VisibleBehavior = TreeItemVisibleBehavior.PropagateDown;
        private TreeItemCollection _ChildItems;
        private object _DataItem;

        /// <summary>
        /// Raised by OnChildChanged while it writes IsSelected, so PropagateDownSelected updates
        /// this node only and does not push the recomputed value back down to the children.
        /// </summary>
        private bool _DisabledPropagateDownSelected;
        /// <summary>
        /// Raised while selection is being pushed down or written by SetValues, so OnChildChanged
        /// skips its upward recomputation during that time.
        /// </summary>
        private bool _DisabledPropagateUpSelected;

        #endregion
        #region Public Properties

        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // The value is normalized before the equality check, so an input that normalizes
                // to the current value raises no change.
                value = ValidationManager.GetValidString(value);

                if (this._Id == value)
                    return;
                this._Id = value;

                this.OnPropertyChanged(nameof(this.Id), true, true);
            }
        }

        public string FullName
        {
            get
            {
                return this._FullName;
            }
            set
            {
                value = ValidationManager.GetValidString(value);

                if (this._FullName == value)
                    return;
                this._FullName = value;

                // Unlike most setters, FullName passes false as the third argument of
                // OnPropertyChanged, the same as DataItem and LoadChildItems.
                this.OnPropertyChanged(nameof(this.FullName), true, false);
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                value = ValidationManager.GetValidString(value);

                if (this._Name == value)
                    return;
                this._Name = value;

                this.OnPropertyChanged(nameof(this.Name), true, true);
            }
        }

        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                value = ValidationManager.GetValidString(value);

                if (this._Code == value)
                    return;
                this._Code = value;

                this.OnPropertyChanged(nameof(this.Code), true, true);
            }
        }

        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                value = ValidationManager.GetValidString(value);

                if (this._Description == value)
                    return;
                this._Description = value;

                this.OnPropertyChanged(nameof(this.Description), true, true);
            }
        }

        public string GroupName
        {
            get
            {
                return this._GroupName;
            }
            set
            {
                value = ValidationManager.GetValidString(value);

                if (this._GroupName == value)
                    return;
                this._GroupName = value;

                this.OnPropertyChanged(nameof(this.GroupName), true, true);
            }
        }

        public string ParentId
        {
            get
            {
                return this._ParentId;
            }
            set
            {
                value = ValidationManager.GetValidString(value);

                if (this._ParentId == value)
                    return;
                this._ParentId = value;

                this.OnPropertyChanged(nameof(this.ParentId), true, true);
            }
        }

        public int DisplayPosition
        {
            get
            {
                return this._DisplayPosition;
            }
            set
            {
                if (this._DisplayPosition == value)
                    return;
                this._DisplayPosition = value;

                this.OnPropertyChanged(nameof(this.DisplayPosition), true, true);
            }
        }

        public bool IsEnabled
        {
            get
            {
                return this._IsEnabled;
            }
            set
            {
                if (this._IsEnabled == value)
                    return;
                this._IsEnabled = value;

                this.OnPropertyChanged(nameof(this.IsEnabled), true, true);
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this._IsExpanded;
            }
            set
            {
                if (this._IsExpanded == value)
                    return;
                this._IsExpanded = value;

                this.OnPropertyChanged(nameof(this.IsExpanded), true, true);
            }
        }

        public bool IsLoaded
        {
            get
            {
                return this._IsLoaded;
            }
            set
            {
                if (this._IsLoaded == value)
                    return;
                this._IsLoaded = value;

                // Marking the node not loaded replaces its children with a collection holding one
                // null entry; setting IsLoaded back to true does not restore them, LoadChildItems
                // has to supply the real children.
                if (!this._IsLoaded)
                {
                    var items = new TreeItemCollection();
                    items.Add(null);
                    this.ChildItems = items;
                }
                this.OnPropertyChanged(nameof(this.IsLoaded), true, true);
            }
        }

        public bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                // No equality or IsSelectable check is needed here because PropagateDownSelected
                // does both; assigning to a node that is not selectable changes nothing, for this
                // node or its children.
                this.PropagateDownSelected(value, true, true, true);
            }
        }

        public bool IsSelectable
        {
            get
            {
                return this._IsSelectable;
            }
            set
            {
                if (this._IsSelectable == value)
                    return;
                this._IsSelectable = value;

                this.OnPropertyChanged(nameof(this.IsSelectable), true, true);
            }
        }

        public bool IsVisible
        {
            get
            {
                return this._IsVisible;
            }
            set
            {
                // Unlike selection, visibility has no guard like IsSelectable, so any differing
                // value is applied and may cascade down.
                this.PropagateDownVisible(value, true, true, true);
            }
        }

        public TreeItemSelectedBehavior SelectedBehavior
        {
            get
            {
                return this._SelectedBehavior;
            }
            set
            {
                if (this._SelectedBehavior == value)
                    return;
                this._SelectedBehavior = value;

                this.OnPropertyChanged(nameof(this.SelectedBehavior), true, true);
            }
        }

        public TreeItemVisibleBehavior VisibleBehavior
        {
            get
            {
                return this._VisibleBehavior;
            }
            set
            {
                if (this._VisibleBehavior == value)
                    return;
                this._VisibleBehavior = value;

                this.OnPropertyChanged(nameof(this.VisibleBehavior), true, true);
            }
        }

        public TreeItemCollection ChildItems
        {
            get
            {
                return this._ChildItems;
            }
            private set
            {
                // UpdateChildProperty is handed the old and new collections before the field is
                // overwritten, so it still sees the outgoing one; no ChildItems change is raised
                // here, LoadChildItems raises it itself.
                this.UpdateChildProperty(this._ChildItems, value);
                this._ChildItems = value;
            }
        }

        public object DataItem
        {
            get
            {
                return this._DataItem;
            }
            set
            {
                // No equality check: assigning the same object again still raises a DataItem
                // change.
                this._DataItem = value;

                this.OnPropertyChanged(nameof(this.DataItem), true, false);
            }
        }

        public int TotalChildCount
        {
            get
            {
                // A node whose collection is null reports zero; otherwise the count comes from
                // TotalChildCount of the collection.
                if (this.ChildItems == null)
                    return 0;
                return this.ChildItems.TotalChildCount;
            }
        }

        #endregion
        #region Protected Properties

        protected override string DataRowStorageKey
        {
            get
            {
                // The storage key is the Id, so nodes that share an Id also share a key.
                return this.Id;
            }
        }

        #endregion
        #region Public Methods

        public void AcceptChanges()
        {
            this.AcceptChanges(null);
        }

        /// <summary>
        /// Does nothing unless the node or any part of its children is dirty; a null settings
        /// object is replaced by a default one, and the node's own changes are accepted before
        /// those of its children.
        /// </summary>
        public void AcceptChanges(AcceptChangesSettings acceptChangesSettings)
        {
            if (this.DataRowStateIsDirty)
            {
                if (acceptChangesSettings == null)
                    acceptChangesSettings = new AcceptChangesSettings();
                EntityManager.AcceptItemChanges(this, acceptChangesSettings);

                if (this.ChildItems != null)
                    this.ChildItems.AcceptChanges(acceptChangesSettings);
            }
        }

        public TreeItem Clone()
        {
			// Clone differs from Copy only in using FullCopyAll instead of a default CopySettings.
			var copySettings = CopySettings.FullCopyAll();
            return this.Copy(copySettings);
        }

        public TreeItem Copy()
        {
            return this.Copy(null);
        }

        public TreeItem Copy(CopySettings copySettings)
        {
            if (copySettings == null)
                copySettings = new CopySettings();

            // Returns null when this node fails the settings' RowFilter, so callers of Copy and
            // Clone must handle a null result.
            if (!DataRowContextManager.IsValid(this, copySettings.RowFilter))
                return null;

            var item = new TreeItem();
            item.Import(this, copySettings);
            return item;
        }

        public void Import(TreeItem item)
        {
            this.Import(item, null);
        }

        /// <summary>
        /// Writes backing fields directly, so no property changes are raised and no selection or
        /// visibility propagation runs; a null source leaves this node untouched and skips
        /// AfterImportItem too.
        /// </summary>
        public void Import(TreeItem item, CopySettings copySettings)
        {
            if (item == null)
                return;
            if (copySettings == null)
                copySettings = new CopySettings();

            // With FieldCopyOption None, only the children (and the AfterImportItem hook) are
            // processed; the Id and all other fields keep their current values.
            if (copySettings.FieldCopyOption != FieldCopyOptions.None)
            {
                this._Id = item.Id;
                this._FullName = item._FullName;
                this._Name = item._Name;
                this._Code = item._Code;
                this._Description = item._Description;
                this._GroupName = item._GroupName;
                this._ParentId = item._ParentId;
                this._DisplayPosition = item._DisplayPosition;
                this._IsEnabled = item._IsEnabled;
                this._IsExpanded = item._IsExpanded;
                this._IsLoaded = item._IsLoaded;
                this._IsSelected = item._IsSelected;
                this._IsSelectable = item._IsSelectable;
                this._IsVisible = item._IsVisible;
                this._SelectedBehavior = item._SelectedBehavior;
                this._VisibleBehavior = item._VisibleBehavior;
                this._DataItem = item._DataItem;
            }
            // An existing child collection merges the source's children in; if this node has none,
            // it takes a copy of the source's collection, and if both are null it stays null.
            if (copySettings.ChildrenOption != MergeOption.None)
            {
                if (this._ChildItems != null)
                    this._ChildItems.Import(item.ChildItems, copySettings);
                else
                {
                    if (item.ChildItems != null)
                        this._ChildItems = item.ChildItems.Copy(copySettings);
                }
            }

			// Runs after both fields and children are handled, whatever the copy options were.
			EntityManager.AfterImportItem(this, item, copySettings);
		}

		/// <summary>
		/// Goes through the public setters, so each changed value raises a notification; FullName,
		/// DataItem and the other flags are left as they are.
		/// </summary>
		public void InitializeDefaultValues()
		{
			this.Id = string.Empty;
            this.Name = string.Empty;
            this.ParentId = string.Empty;
            this.GroupName = string.Empty;
            this.Code = string.Empty;
            this.Description = string.Empty;
            this.DisplayPosition = 0;
            // IsSelected runs through PropagateDownSelected, so depending on SelectedBehavior it
            // can also select the children, and it has no effect when the node is not selectable.
            this.IsSelected = true;
		}

		#endregion
		#region Public Methods - Data

		/// <summary>
		/// Dirty when the node's own state changed or when the child collection reports a change; a
		/// null collection counts as clean.
		/// </summary>
		public override bool DataRowStateIsDirty
		{
			get
			{
				if (this.DataRowStateIsSelfDirty)
					return true;
				if (this.ChildItems != null)
				{
					if (this.ChildItems.DataRowStateIsDirty)
						return true;
				}
				return false;
			}
		}

		#endregion
		#region Public Methods - Methods

		/// <summary>
		/// Replaces the whole child collection, for example after IsLoaded was set to false, and
		/// raises a ChildItems change that the private setter does not raise.
		/// </summary>
		public void LoadChildItems(TreeItemCollection item)
        {
            this.ChildItems = item;
            this.OnPropertyChanged(nameof(this.ChildItems), true, false);
        }

        public override string ToString()
        {
            // Uses FullName unless it is null, empty or whitespace; otherwise returns Name, which
            // may itself be empty.
            if (!string.IsNullOrWhiteSpace(this.FullName))
                return this.FullName;
            return this.Name;
        }

        #endregion
        #region Protected Methods - Notification

        protected override void OnChildChanged(ChildChangedEventArgs args)
        {
            // Skipped while this node is pushing selection down to its children or setting
            // IsSelected in SetValues, so those passes do not trigger an upward recomputation
            // partway through.
            if (!this._DisabledPropagateUpSelected)
            {
                if (args?.PropertyChangedArgs?.PropertyName == nameof(this.IsSelected))
                {
                    switch (this.SelectedBehavior)
                    {
                        // These three behaviours can only turn the parent on: if any child is
                        // selected the parent becomes selected, but when the last child is
                        // deselected the parent keeps its state. Example: children A selected and
                        // B not, so the parent becomes selected; deselecting A afterwards leaves
                        // the parent selected.
                        case TreeItemSelectedBehavior.PropagateDownAndUpSelected:
                        case TreeItemSelectedBehavior.PropagateUpSelected:
                        case TreeItemSelectedBehavior.PropagateDownNotSelectedAndUpSelected:
                            if (this.ChildItems != null)
                            {
                                bool selected = false;
                                var count = this.ChildItems.Count;
                                for (int i = 0; i < count; i++)
                                {
                                    if (this.ChildItems[i].IsSelected)
                                    {
                                        selected = true;
                                        break;
                                    }
                                }

                                if (selected)
                                {
                                    // Without this flag, a behaviour such as
                                    // PropagateDownAndUpSelected would push the parent's new true
                                    // value back into every child, so selecting one child would
                                    // select all of its siblings.
                                    this._DisabledPropagateDownSelected = true;
                                    this.IsSelected = selected;
                                    this._DisabledPropagateDownSelected = false;
                                }
                            }
                            break;
                        // These three behaviours mirror the children both ways: the parent is
                        // selected while at least one child is, and deselected once none is.
                        // Example: three children, one selected, gives true; deselect it and the
                        // scan finds none, so the parent becomes false.
                        case TreeItemSelectedBehavior.PropagateDownAndUp:
                        case TreeItemSelectedBehavior.PropagateUp:
                        case TreeItemSelectedBehavior.PropagateDownNotSelectedAndUp:
                            if (this.ChildItems != null)
                            {
                                bool selected = false;
                                var count = this.ChildItems.Count;
                                for (int i = 0; i < count; i++)
                                {
                                    if (this.ChildItems[i].IsSelected)
                                    {
                                        selected = true;
                                        break;
                                    }
                                }

                                // Written even when the value is unchanged; the IsSelected setter
                                // then changes nothing because PropagateDownSelected returns early
                                // on an equal value.
                                this._DisabledPropagateDownSelected = true;
                                this.IsSelected = selected;
                                this._DisabledPropagateDownSelected = false;
                            }
                            break;
                    }
                }
            }

            // The base handler always runs, whether or not selection was recomputed.
            base.OnChildChanged(args);
        }

        #endregion
        #region Internal Static Methods

        /// <summary>
        /// Assigns backing fields in an object initializer, so the new node raises no changes and
        /// does no selection propagation; FullName, GroupName, Code and Description stay unset, and
        /// the constructor's empty child collection is kept.
        /// </summary>
        internal static TreeItem CreateTreeItem(string id, string name, string parentId, int displayPosition, bool isSelected, object dataItem)
        {
            var treeItem =  new TreeItem()
            {
                _Id = ValidationManager.GetValidString(id),
                _Name = ValidationManager.GetValidString(name),
                _ParentId = ValidationManager.GetValidString(parentId),
                _DisplayPosition = displayPosition,
                _IsSelected = isSelected,
                _DataItem = dataItem
            };

            return treeItem;
        }

        internal static TreeItem CreateTreeItem(string id, string name, string parentId, int displayPosition, bool isSelected, object dataItem, string groupName, string code, string description)
        {
            // Builds on the shorter overload, then fills the three extra text fields with the same
            // normalization.
            var treeItem = CreateTreeItem(id, name, parentId, displayPosition, isSelected, dataItem);
            treeItem._GroupName = ValidationManager.GetValidString(groupName);
            treeItem._Code = ValidationManager.GetValidString(code);
            treeItem._Description = ValidationManager.GetValidString(description);

            return treeItem;
        }


		#endregion
		#region Internal Methods

		/// <summary>
		/// With setItemValue false, this node's own IsSelected is left alone and only the downward
		/// pass runs; with it true, the value is applied first and the children are reached only if
		/// this node actually changed.
		/// </summary>
		internal void PropagateDownSelected(bool isSelected, bool raisePropertyChanged, bool updateState, bool setItemValue)
        {
            if (setItemValue)
            {
                // A node that is not selectable, or already holds the value, ends the call here,
                // so its children are not touched either.
                if (!this._IsSelectable)
                    return;
                if (this._IsSelected == isSelected)
                    return;

                this._IsSelected = isSelected;
                
                this.OnPropertyChanged(nameof(this.IsSelected), raisePropertyChanged, updateState);
            }

            // OnChildChanged raises this flag while it writes the recomputed value, which stops
            // the change from flowing back down.
            if (!this._DisabledPropagateDownSelected)
            {
                switch (this.SelectedBehavior)
                {
                    // These behaviours pass both selecting and deselecting on to every child
                    // through the collection.
                    case TreeItemSelectedBehavior.PropagateDown:
                    case TreeItemSelectedBehavior.PropagateDownAndUp:
                    case TreeItemSelectedBehavior.PropagateDownAndUpSelected:
                        if (this.ChildItems != null)
                        {
                            // Held true while the children change, so OnChildChanged on this node
                            // ignores their IsSelected notifications until the whole pass is done.
                            this._DisabledPropagateUpSelected = true;
                            this.ChildItems.PropagateDownSelected(isSelected, raisePropertyChanged, updateState);
                            this._DisabledPropagateUpSelected = false;
                        }
                        break;
                    // These behaviours pass on only deselection. Example: deselecting the parent
                    // deselects its children, while selecting the parent leaves each child as it
                    // was.
                    case TreeItemSelectedBehavior.PropagateDownNotSelected:
                    case TreeItemSelectedBehavior.PropagateDownNotSelectedAndUp:
                    case TreeItemSelectedBehavior.PropagateDownNotSelectedAndUpSelected:
                        if (this.ChildItems != null && !isSelected)
                        {
                            this._DisabledPropagateUpSelected = true;
                            this.ChildItems.PropagateDownSelected(isSelected, raisePropertyChanged, updateState);
                            this._DisabledPropagateUpSelected = false;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Applies the value to this node unless setItemValue is false, then cascades it only when
        /// VisibleBehavior is PropagateDown; an equal value ends the call without reaching the
        /// children.
        /// </summary>
        internal void PropagateDownVisible(bool isVisible, bool raisePropertyChanged, bool updateState, bool setItemValue)
        {
            if (setItemValue)
            {
                if (this._IsVisible == isVisible)
                    return;
                this._IsVisible = isVisible;

                this.OnPropertyChanged(nameof(this.IsVisible), raisePropertyChanged, updateState);
            }

            switch (this.VisibleBehavior)
            {
                case TreeItemVisibleBehavior.PropagateDown:
                    if (this.ChildItems != null)
                        this.ChildItems.PropagateDownVisible(isVisible, raisePropertyChanged, updateState);
                    break;
            }
        }

        /// <summary>
        /// Same normalization and equality check as the FullName setter, but the caller chooses
        /// both notification flags.
        /// </summary>
        internal void SetFullName(bool raisePropertyChanged, bool updateState, string fullName)
        {
			fullName = ValidationManager.GetValidString(fullName);

			if (fullName != this._FullName)
            {
                this._FullName = fullName;
                this.OnPropertyChanged(nameof(this.FullName), raisePropertyChanged, updateState);
            }
        }

        /// <summary>
        /// Like the SelectedBehavior setter, but lets the caller choose how the change is reported.
        /// </summary>
        internal void SetSelectedBehavior(bool raisePropertyChanged, bool updateState, TreeItemSelectedBehavior selectedBehavior)
        {
            if (selectedBehavior != this._SelectedBehavior)
            {
                this._SelectedBehavior = selectedBehavior;
                this.OnPropertyChanged(nameof(this.SelectedBehavior), raisePropertyChanged, updateState);
            }
        }

        /// <summary>
        /// A null argument leaves that property alone. In normal mode each given value is applied
        /// if it differs; in inverted mode a property is flipped only when it equals the given
        /// value, so the result is always the opposite of the argument. Example: inverted with
        /// isEnabled true turns an enabled node off and leaves a disabled one off.
        /// </summary>
        internal void SetValues(bool invertedValues, bool raisePropertyChanged, bool updateState, bool? isEnabled, bool? isExpanded, bool? isSelected, bool? isSelectable, bool? isVisible)
        {
            if (!invertedValues)
            {
                if (isEnabled.HasValue && isEnabled.Value != this._IsEnabled)
                {
                    this._IsEnabled = isEnabled.Value;
                    this.OnPropertyChanged(nameof(this.IsEnabled), raisePropertyChanged, updateState);
                }

                if (isExpanded.HasValue && isExpanded.Value != this._IsExpanded)
                {
                    this._IsExpanded = isExpanded.Value;
                    this.OnPropertyChanged(nameof(this.IsExpanded), raisePropertyChanged, updateState);
                }

                // Selection is written directly, so IsSelectable is not checked here and nothing
                // is pushed down to the children.
                if (isSelected.HasValue && isSelected.Value != this._IsSelected)
                {
                    this._IsSelected = isSelected.Value;
                    // This node's up-propagation guard is held true while the IsSelected
                    // notification is raised, the same guard PropagateDownSelected uses around its
                    // child pass.
                    this._DisabledPropagateUpSelected = true;
                    this.OnPropertyChanged(nameof(this.IsSelected), raisePropertyChanged, updateState);
                    this._DisabledPropagateUpSelected = false;
                }

                if (isSelectable.HasValue && isSelectable.Value != this._IsSelectable)
                {
                    this._IsSelectable = isSelectable.Value;
                    this.OnPropertyChanged(nameof(this.IsSelectable), raisePropertyChanged, updateState);
                }

                if (isVisible.HasValue && isVisible.Value != this._IsVisible)
                {
                    this._IsVisible = isVisible.Value;
                    this.OnPropertyChanged(nameof(this.IsVisible), raisePropertyChanged, updateState);
                }
            }
            else
            {
                if (isEnabled.HasValue && isEnabled.Value == this._IsEnabled)
                {
                    this._IsEnabled = !isEnabled.Value;
                    this.OnPropertyChanged(nameof(this.IsEnabled), raisePropertyChanged, updateState);
                }

                if (isExpanded.HasValue && isExpanded.Value == this._IsExpanded)
                {
                    this._IsExpanded = !isExpanded.Value;
                    this.OnPropertyChanged(nameof(this.IsExpanded), raisePropertyChanged, updateState);
                }

                // As in normal mode, selection is written without the IsSelectable check or
                // downward propagation, with the same guard held while the change is raised.
                if (isSelected.HasValue && isSelected.Value == this._IsSelected)
                {
                    this._IsSelected = !isSelected.Value;
                    this._DisabledPropagateUpSelected = true;
                    this.OnPropertyChanged(nameof(this.IsSelected), raisePropertyChanged, updateState);
                    this._DisabledPropagateUpSelected = false;
                }

                if (isSelectable.HasValue && isSelectable.Value == this._IsSelectable)
                {
                    this._IsSelectable = !isSelectable.Value;
                    this.OnPropertyChanged(nameof(this.IsSelectable), raisePropertyChanged, updateState);
                }

                if (isVisible.HasValue && isVisible.Value == this._IsVisible)
                {
                    this._IsVisible = !isVisible.Value;
                    this.OnPropertyChanged(nameof(this.IsVisible), raisePropertyChanged, updateState);
                }
            }
        }

		#endregion
	}
}
