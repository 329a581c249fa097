using Zendenia.Business;
using Zendenia.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Zendenia.UI.Entities
{
	/// <summary>Provides a base implementation for child entities.</summary>
	/// <typeparam name="TEntity">Specifies the type of the entity contained within this collection.</typeparam>
	public abstract class BusinessBaseCollection<TEntity> : ObservableCollection<TEntity>, IDataRowProvider, IDataRowProvider<TEntity>, ITotalRowCount, IListContextProvider,
		IBusinessCollectionSettingsProvider, INotifyChildChanged, IValidParentProvider where TEntity : BusinessBase
	{
		#region Events

		/// <summary>Occurs after a property value has been changed for a child object.</summary>
		public event EventHandler<ChildChangedEventArgs> ChildChanged;

		/// <summary>Occurs when the collection is about to be changed.</summary>
		public event EventHandler<CollectionChangedEventArgs> CollectionChanging;

		#endregion
		#region Properties

		/// <summary>Gets a value indicating whether any of the entities within this collection state have been modified.</summary>
		public bool DataRowStateIsDirty
		{
			get
			{
				// Pending deletions alone make the collection dirty, even when every remaining
				// item is unchanged or the collection is empty.
				if (DeletedItemKeys.Count > 0)
					return true;
				else
				{
					var count = Count;
					for (int index = 0; index < count; index++)
					{
						if (this[index].DataRowStateIsDirty)
							return true;
					}
					return false;
				}
			}
		}

		/// <summary>Gets or sets the total item count without paging.</summary>
		public long TotalRowCount
		{
			get
			{
				// Falls back to the loaded item count when no paged total has been assigned, so an
				// unpaged list reports its own size.
				if (_TotalRowCount.HasValue)
					return _TotalRowCount.Value;
				else
					return this.Count;
			}
			set
			{
				_TotalRowCount = value;
			}
		}

		/// <summary>Gets a value indicating whether the collection is read-only.</summary>
		protected bool IsReadOnly
		{
			get { return false; }
		}

		#endregion
		#region Business Members

		/// <summary>
		/// All events start enabled; a settings manager swaps in a different set for the length of
		/// a bulk operation.
		/// </summary>
		Lazy<BusinessCollectionSettings> _BusinessSettings = new Lazy<BusinessCollectionSettings>(BusinessCollectionSettings.CreateSettingsAll);

		/// <summary>Gets the settings that determines which events that should be raised.</summary>
		protected BusinessCollectionSettings BusinessSettings
		{
			get { return _BusinessSettings.Value; }
		}

		List<string> _DeletedItemKeys = null;
		/// <summary>Gets the storage keys of the items that have been removed from the collection.</summary>
		protected List<string> DeletedItemKeys
		{
			get
			{
				if (_DeletedItemKeys == null)
					_DeletedItemKeys = new List<string>();
				return _DeletedItemKeys;
			}
			private set { _DeletedItemKeys = value; }
		}

		/// <summary>Adds the specified items to the collection, raising a single collection change notification.</summary>
		/// <param name="items">Specifies the items to add.</param>
		public void AddRange(IEnumerable<TEntity> items)
		{
			if (items == null)
				return;

			var added = new List<TEntity>();
			// Per-item notifications are suppressed while adding, so screens see only the single
			// notification raised after the loop.
			using (var settingsManager = new BusinessCollectionSettingsManager(this, BusinessCollectionSettings.CreateSettingsNone()))
			{
				foreach (var item in items)
				{
					if (item == null)
						continue;
					base.Add(item);
					added.Add(item);
				}
			}

			// Below 20 added items the notification lists them so a view can update in place; from
			// 20 up a Reset makes it rebuild once. The Add notification carries only the items that
			// were added, with the index of the first one.
			if (added.Count < 20)
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, Count - added.Count));
			else
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		/// <summary>Determines whether this object is valid and can be saved.</summary>
		/// <returns>True if this object is valid; otherwise, False.</returns>
		public bool DataRowIsValid()
		{
			return DataRowIsValid(BusinessRuleFilter.CreateFilter());
		}

		/// <summary>Determines whether this object is valid and can be saved, without checking any broken business rules prohibited by a validation policy.</summary>
		/// <param name="policy">Specifies the broken business rules prohibited by the validation policy.</param>
		/// <returns>True if this object is valid; otherwise, False.</returns>
		public virtual bool DataRowIsValid(BusinessRuleFilter policy)
		{
			foreach (var x in this)
			{
				if (!x.DataRowIsValid(policy))
					return false;
			}
			return true;
		}

		/// <summary>Notifies that the collection has been modified.</summary>
		public void NotifyCollectionChanged()
		{
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		/// <summary>Removes the specified items from the collection, raising a single collection change notification.</summary>
		/// <param name="items">Specifies the items to remove.</param>
		/// <returns>The number of items removed.</returns>
		public int RemoveRange(IEnumerable<TEntity> items)
		{
			if (items == null)
				return 0;

			var removed = new List<TEntity>();
			using (var settingsManager = new BusinessCollectionSettingsManager(this, BusinessCollectionSettings.CreateSettingsNone()))
			{
				foreach (var item in items)
				{
					if (item == null)
						continue;
					// Remove goes through RemoveItem, so removed items that are already stored
					// still have their keys recorded as deleted.
					if (Remove(item))
						removed.Add(item);
				}
			}

			// Same threshold as AddRange: fewer than 20 removals report the removed items,
			// otherwise a Reset. Items that were not found do not appear in the Remove
			// notification.
			if (removed.Count < 20)
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed));
			else
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			return removed.Count;
		}

		/// <summary>Replace the items within the collection without sending collection change notifications.</summary>
		/// <param name="items">Specifies the new items to be in the collection.</param>
		public void ReplaceItems(IEnumerable<TEntity> items)
		{
			if (items == null)
				return;

			using (var settingsManager = new BusinessCollectionSettingsManager(this, BusinessCollectionSettings.CreateSettingsNone()))
			{
				// Clearing without marking as deleted means replaced items are not queued for
				// deletion; a reload must not delete stored rows.
				ClearItems(markAsDeleted: false);
				foreach (var item in items)
				{
					if (item == null)
						continue;
					base.Add(item);
				}
			}

			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		#endregion
		#region ObservableCollection<ChildEntity>

		/// <summary>Removes all elements from the collection.</summary>
		protected override void ClearItems()
		{
			// A CollectionChanging handler may cancel the clear, which then leaves every item and
			// every hook in place.
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyCollectionChanging))
			{
				var args = OnCollectionChanging(CollectionChangedAction.ClearItems);
				if (args.Cancel)
					return;
			}
			// Clear goes through the private overload so event hooks are detached and stored items
			// are queued for deletion before the base list empties.
			ClearItems(markAsDeleted: true);
		}

		private void ClearItems(bool markAsDeleted)
		{
			// Hooks have to be detached while the items are still in the list; after
			// base.ClearItems they can no longer be reached.
			foreach (var item in this)
			{
				RemoveEventHooks(item);
				if (markAsDeleted)
					DeleteChild(item);
			}
			base.ClearItems();
		}

		/// <summary>Inserts an item into the collection at the specified index.</summary>
		/// <param name="index">Specifies the zero-based index at which the item should be inserted.</param>
		/// <param name="item">Specifies the object to insert.</param>
		protected override void InsertItem(int index, TEntity item)
		{
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyCollectionChanging))
			{
				var args = OnCollectionChanging(CollectionChangedAction.InsertItem, item, index);
				if (args.Cancel)
					return;
			}

			// The item is inserted before AddChild, so hooks are attached only when the insert has
			// actually happened.
			base.InsertItem(index, item);
			AddChild(item);
		}

		/// <summary>Moves the item at the specified index to a new location in the collection.</summary>
		/// <param name="oldIndex">Specifies the zero-based index specifying the location of the item to be moved.</param>
		/// <param name="newIndex">Specifies the zero-based index specifying the new location of the item.</param>
		protected override void MoveItem(int oldIndex, int newIndex)
		{
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyCollectionChanging))
			{
				// The item is read at its old index before the move, because afterwards that index
				// may hold a different item.
				var args = OnCollectionChanging(CollectionChangedAction.MoveItem, this[oldIndex], oldIndex, newIndex);
				if (args.Cancel)
					return;
			}
			base.MoveItem(oldIndex, newIndex);
		}

		/// <summary>Removes the element at the specified index of the collection.</summary>
		/// <param name="index">Specifies the zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyCollectionChanging))
			{
				var args = OnCollectionChanging(CollectionChangedAction.RemoveItem, this[index], index);
				if (args.Cancel)
					return;
			}

			RemoveItem(index, markAsDeleted: true);
		}

		private void RemoveItem(int index, bool markAsDeleted)
		{
			// The item is taken before base.RemoveItem shifts the list, so its hooks are detached
			// from the right object.
			var item = this[index];

			RemoveEventHooks(item);
			if (markAsDeleted)
				DeleteChild(item);
			base.RemoveItem(index);
		}

		/// <summary>Replaces the element at the specified index.</summary>
		/// <param name="index">Specifies the zero-based index of the element to be replaced.</param>
		/// <param name="item">Specifies the new value for the element at the specified index.</param>
		protected override void SetItem(int index, TEntity item)
		{
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyCollectionChanging))
			{
				var args = OnCollectionChanging(CollectionChangedAction.SetItem, item, index);
				if (args.Cancel)
					return;
			}

			SetItem(index, item, markAsDeleted: true);
		}

		private void SetItem(int index, TEntity item, bool markAsDeleted)
		{
			var currentItem = this[index];
			// Assigning the item already held at that index does nothing: no hooks are detached
			// and no deletion is queued.
			if (!object.ReferenceEquals(currentItem, item))
			{
				RemoveEventHooks(currentItem);
				if (markAsDeleted)
					DeleteChild(currentItem);

				base.SetItem(index, item);
				AddChild(item);
			}
		}

		/// <summary>Raises the ChildChanged event.</summary>
		/// <param name="child">Specifies the child that changed.</param>
		/// <param name="childArgs">Specifies the property change of the child.</param>
		protected void OnChildChanged(object child, PropertyChangedEventArgs childArgs)
		{
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyChildChanged))
			{
				var args = new ChildChangedEventArgs(child, childArgs);
				OnChildChanged(args);
			}
		}

		/// <summary>Raises the ChildChanged event.</summary>
		/// <param name="child">Specifies the child that changed.</param>
		/// <param name="childArgs">Specifies the collection change of the child.</param>
		protected void OnChildChanged(object child, NotifyCollectionChangedEventArgs childArgs)
		{
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyChildChanged))
			{
				var args = new ChildChangedEventArgs(child, childArgs);
				OnChildChanged(args);
			}
		}

		/// <summary>Raises the ChildChanged event.</summary>
		/// <param name="child">Specifies the child that changed.</param>
		/// <param name="e">A ChildChangedEventArgs object that contains the event data.</param>
		protected void OnChildChanged(object child, ChildChangedEventArgs e)
		{
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyChildChanged))
				OnChildChanged(e);
		}

		/// <summary>Raises the ChildChanged event.</summary>
		/// <param name="args">A ChildChangedEventArgs object that contains the event data.</param>
		protected virtual void OnChildChanged(ChildChangedEventArgs args)
		{
			if (ChildChanged != null)
				ChildChanged(this, args);
		}

		/// <summary>Raises the CollectionChanging event.</summary>
		/// <param name="action">Specifies the change action.</param>
		/// <returns>The event data passed to the handlers.</returns>
		protected CollectionChangedEventArgs OnCollectionChanging(CollectionChangedAction action)
		{
			return OnCollectionChanging(new CollectionChangedEventArgs(action));
		}

		/// <summary>Raises the CollectionChanging event.</summary>
		/// <param name="action">Specifies the change action.</param>
		/// <param name="item">Specifies the affected item.</param>
		/// <param name="index">Specifies the index of the affected item.</param>
		/// <returns>The event data passed to the handlers.</returns>
		protected CollectionChangedEventArgs OnCollectionChanging(CollectionChangedAction action, object item, int index)
		{
			return OnCollectionChanging(new CollectionChangedEventArgs(action, item, index));
		}

		/// <summary>Raises the CollectionChanging event.</summary>
		/// <param name="action">Specifies the change action.</param>
		/// <param name="item">Specifies the affected item.</param>
		/// <param name="oldIndex">Specifies the old index of the affected item.</param>
		/// <param name="newIndex">Specifies the new index of the affected item.</param>
		/// <returns>The event data passed to the handlers.</returns>
		protected CollectionChangedEventArgs OnCollectionChanging(CollectionChangedAction action, object item, int oldIndex, int newIndex)
		{
			return OnCollectionChanging(new CollectionChangedEventArgs(action, item, oldIndex, newIndex));
		}

		/// <summary>Raises the CollectionChanging event.</summary>
		/// <param name="args">A CollectionChangedEventArgs object that contains the event data.</param>
		protected virtual CollectionChangedEventArgs OnCollectionChanging(CollectionChangedEventArgs args)
		{
			if (CollectionChanging != null)
				CollectionChanging(this, args);
			return args;
		}

		/// <summary>Raises the CollectionChanged event.</summary>
		/// <param name="e">A NotifyCollectionChangedEventArgs object that contains the event data.</param>
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			// All CollectionChanged notifications, including those from the base list, are dropped
			// while that event is disabled in the settings.
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyCollectionChanged))
				base.OnCollectionChanged(e);
		}

		/// <summary>Raises the PropertyChanged event.</summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		protected void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>Raises the PropertyChanged event.</summary>
		/// <param name="e">A PropertyChangedEventArgs object that contains the event data.</param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (BusinessSettings.EnabledBusinessCollectionEvents.HasFlag(BusinessCollectionEvents.NotifyPropertyChanged))
				base.OnPropertyChanged(e);
		}

		#endregion
		#region IBusinessCollectionSettingsProvider

		BusinessCollectionSettings IBusinessCollectionSettingsProvider.BusinessSettings
		{
			get { return BusinessSettings; }
		}

		#endregion
		#region IDataRowProvider

		System.Collections.IEnumerable IDataRowProvider.DataItems
		{
			get { return this; }
		}

		#endregion
		#region IDataRowProvider<TEntity>

		IEnumerable<TEntity> IDataRowProvider<TEntity>.DataItems
		{
			get { return this; }
		}

		#endregion
		#region IListContextProvider

		ICollection<string> IListContextProvider.DeletedItemKeys
		{
			get { return DeletedItemKeys; }
			set
			{
				// The incoming keys are copied into a new list, so later changes to the caller's
				// sequence do not reach this collection.
				DeletedItemKeys = new List<string>(value);
			}
		}

		#endregion
		#region IValidParentProvider

		bool IValidParentProvider.IsValid(BusinessRuleFilter policy)
		{
			return this.DataRowIsValid(policy);
		}

		bool IValidParentProvider.IsSelfValid(BusinessRuleFilter policy)
		{
			// Both checks use the same validation because a collection has no state of its own
			// apart from its items.
			return this.DataRowIsValid(policy);
		}

		#endregion
		#region Child Handling

		private void AddChild(TEntity item)
		{
			// Every entity is expected to implement IDataRowContextProvider; an entity that does
			// not throws InvalidCastException here.
			var dataRow = (IDataRowContextProvider)item;
			// An item whose key was queued for deletion is being re-added, so its key leaves the
			// deletion list. A new item also gets its state reset to Added. A null entry (the
			// placeholder of an unloaded TreeItem) has no key.
			if (dataRow?.DataRowContextStorageKey != null && DeletedItemKeys.Contains(dataRow.DataRowContextStorageKey))
			{
				if (dataRow.DataRowStateIsNew)
					dataRow.SetDataRowContext(null, DataRowState.Added);
				DeletedItemKeys.Remove(dataRow.DataRowContextStorageKey);
			}
			AddEventHooks(item);
		}

		private void DeleteChild(IDataRowContextProvider item)
		{
			// Deletions are recorded only when the settings allow it, so suppressed operations
			// remove items without queuing them for deletion.
			if (!BusinessSettings.MarkAsDeleted)
				return;
			if (item == null || item.DataRowContextStorageKey == null)
				return;
			// Items that were never stored have nothing to delete, so their keys are not recorded.
			if (item.DataRowStateIsNew)
				return;
			DeletedItemKeys.Add(item.DataRowContextStorageKey);
		}

		#endregion
		#region Event Handling

		/// <summary>
		/// The item is subscribed for every notification interface it implements, so it may raise
		/// ChildChanged through more than one route.
		/// </summary>
		private void AddEventHooks(TEntity item)
		{
			if (item == null)
				return;

			var notifyPropertyChanged = item as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
				notifyPropertyChanged.PropertyChanged += OnChildChanged;

			var notifyCollectionChanged = item as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
				notifyCollectionChanged.CollectionChanged += OnChildChanged;

			var notifyChildChanged = item as INotifyChildChanged;
			if (notifyChildChanged != null)
				notifyChildChanged.ChildChanged += OnChildChanged;
		}

		/// <summary>
		/// This unhooks exactly what AddEventHooks attached; otherwise removed items would keep
		/// this collection alive and keep raising ChildChanged.
		/// </summary>
		private void RemoveEventHooks(object item)
		{
			if (item == null)
				return;

			var notifyPropertyChanged = item as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
				notifyPropertyChanged.PropertyChanged -= OnChildChanged;

			var notifyCollectionChanged = item as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
				notifyCollectionChanged.CollectionChanged -= OnChildChanged;

			var notifyChildChanged = item as INotifyChildChanged;
			if (notifyChildChanged != null)
				notifyChildChanged.ChildChanged -= OnChildChanged;
		}

		#endregion
		#region Totals

		long? _TotalRowCount = null;


		/// <summary>Initializes a new instance of the collection.</summary>
		protected BusinessBaseCollection()
		{ }

		#endregion
	}
}
