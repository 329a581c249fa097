/*
 * Keeps a list of control view models that it owns. Each item added is subscribed to its
 * IsBusyChanged, and those events are passed on through the collection's own IsBusyChanged; each
 * item removed, replaced or cleared is unsubscribed and disposed. Null entries are allowed and are
 * skipped by the hook and dispose helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zendenia.UI.Messaging;

namespace Zendenia.UI.ViewModels
{
	public class ViewModelControlCollection : Collection<ControlViewModelBase>
	{
		#region Events

		public event EventHandler<BusyChangedEventArgs> IsBusyChanged;

		#endregion

		#region Methods

		public void AddRange(IEnumerable<ControlViewModelBase> items)
		{
			if (items == null)
				return;
			foreach (ControlViewModelBase item in items)
			{
				this.Add(item);
			}
		}

		protected override void ClearItems()
		{
			foreach (var item in this)
			{
				this.DeleteItem(item);
			}
			base.ClearItems();
		}

		public ControlViewModelBase GetItem(int index)
		{
			// int.MaxValue is treated as no index, since index + 1 would overflow in the next
			// check; indexes past the end also return null.
			if (index == int.MaxValue)
				return null;
			if (this.Count < index + 1)
				return null;
			return this[index];
		}

		protected override void InsertItem(int index, ControlViewModelBase item)
		{
			base.InsertItem(index, item);
			this.AddEventHooks(item);
		}

		protected override void RemoveItem(int index)
		{
			var item = this[index];
			this.DeleteItem(item);
			base.RemoveItem(index);
		}

		protected override void SetItem(int index, ControlViewModelBase item)
		{
			var previousItem = this[index];
			// Assigning the same instance again must not dispose the item that stays in the list.
			if (object.ReferenceEquals(previousItem, item) == false)
				this.DeleteItem(previousItem);
			base.SetItem(index, item);
			this.AddEventHooks(item);
		}

		public void SetItemByForce(int index, ControlViewModelBase item)
		{
			// Pads with nulls up to the index, so index 3 on a list of one item adds two nulls and
			// then puts the item at 3.
			if (this.Count < index + 1)
			{
				while (this.Count < index)
				{
					this.Add(null);
				}
				this.Add(item);
			}
			else
				this[index] = item;
		}

		public void OnIsBusyChanged(object sender, BusyChangedEventArgs e)
		{
			if (this.IsBusyChanged != null)
				this.IsBusyChanged(sender, e);
		}

		private void AddEventHooks(ControlViewModelBase item)
		{
			if (item == null)
				return;
			item.IsBusyChanged += this.OnIsBusyChanged;
		}

		private void DeleteItem(ControlViewModelBase item)
		{
			if (item == null)
				return;
			this.RemoveEventHooks(item);
			item.Dispose();
		}

		private void RemoveEventHooks(ControlViewModelBase item)
		{
			if (item == null)
				return;
			item.IsBusyChanged -= this.OnIsBusyChanged;
		}

		#endregion
	}
}
