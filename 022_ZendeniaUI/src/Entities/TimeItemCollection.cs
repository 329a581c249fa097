/*
 * Keeps a bounded list of TimeItem entries identified by Id and optionally TypeId, both matched
 * case-insensitively. Every insertion goes through the InsertItem override, which trims the list
 * back to MaxCount by removing the entries with the earliest Time, so the most recent entries
 * stay. AddOrUpdate, Update and Remove locate entries through FindItem. Deserialize can preset
 * MaxCount on the collection it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Business;
using Zendenia.Serialization;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a time item collection.
	/// </summary>
	/// <remarks>
	/// The TimeItemCollection class represents a time item collection.
	/// </remarks>
	public class TimeItemCollection : BusinessBaseCollection<TimeItem>
	{
		#region Fields

		/// <summary>
		/// The cap defaults to ten entries.
		/// </summary>
		private int _MaxCount = 10;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the max number of items.
		/// </summary>
		/// <value>The max number of items.</value
		/// <remarks>
		/// The MaxCount property gets or sets the max number of items.
		/// </remarks>
		public int MaxCount
		{
			get
			{
				return _MaxCount;
			}
			set
			{
				// Changing the cap does not trim existing entries; the limit applies only at the
				// next insertion, and no change notification is raised.
				if (_MaxCount == value)
					return;
				_MaxCount = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds or updates a time item to the TimeItemCollection.
		/// </summary>
		/// <param name="id">An item identity.</param>
		/// <param name="typeId">A type identity.</param>
		/// <param name="name">The name.</param>
		/// <param name="time">The time.</param>
		/// <returns>TimeItem</returns>
		/// <remarks>
		/// The AddOrUpdate method adds or updates a time item to the TimeItemCollection.
		/// </remarks>
		public TimeItem AddOrUpdate(string id, string typeId, string name, DateTime time)
		{
			return AddOrUpdate(id, typeId, name, time, null, null);
		}

		/// <summary>
		/// Adds or updates a time item to the TimeItemCollection.
		/// </summary>
		/// <param name="id">An item identity.</param>
		/// <param name="typeId">A type identity.</param>
		/// <param name="name">The name.</param>
		/// <param name="time">The time.</param>
		/// <param name="dataItem">An object.</param>
		/// <param name="dataItemContext">An object context.</param>
		/// <returns>TimeItem</returns>
		/// <remarks>
		/// The AddOrUpdate method adds or updates a time item to the TimeItemCollection.
		/// </remarks>
		public TimeItem AddOrUpdate(string id, string typeId, string name, DateTime time, object dataItem, string dataItemContext)
		{
			// A blank id returns null without adding anything, while a blank typeId is allowed and
			// is stored as given on new items.
			if (string.IsNullOrWhiteSpace(id)) return null;
			// With a blank typeId the lookup ignores TypeId, so AddOrUpdate("7", null, ...)
			// updates the first item with Id "7", whatever its type.
			var fItem = this.FindItem(typeId, id);
			if (fItem != null)
			{
				// The Id and TypeId of a found item stay as they were. Name, time, data item and
				// context are all overwritten, so the four-argument overload replaces DataItem and
				// DataItemContext with null.
				fItem.Name = name;
				fItem.Time = time;
				fItem.DataItem = dataItem;
				fItem.DataItemContext = dataItemContext;
			}
			else
			{
				fItem = new TimeItem()
				{
					Id = id,
					TypeId = typeId,
					Name = name,
					Time = time,
					DataItem = dataItem,
					DataItemContext = dataItemContext
				};
				// Adding goes through InsertItem, so it can evict the oldest entry, including the
				// new one if its Time is the earliest.
				Add(fItem);
			}
			return fItem;
		}

		/// <summary>
		/// Returns the first TimeItem which identity match the specified identity.
		/// </summary>
		/// <param name="typeId">A type identity.</param>
		/// <param name="id">An item identity.</param>
		/// <returns>The first TimeItem which identity match the specified identity.</returns>
		/// <remarks>
		/// The FindItem method returns the first TimeItem which identity match the specified identity.
		/// </remarks>
		public TimeItem FindItem(string typeId, string id)
		{
			if (string.IsNullOrWhiteSpace(id)) return null;
			// When a typeId is given, both Id and TypeId must match; otherwise only Id counts. The
			// first match in collection order wins.
			if (!string.IsNullOrWhiteSpace(typeId))
				return this.Where(m => (Zendenia.Serialization.StringExtension.Equals(m.Id, id, true, System.StringComparison.OrdinalIgnoreCase) && Zendenia.Serialization.StringExtension.Equals(m.TypeId, typeId, true, System.StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
			else
				return this.Where(m => (Zendenia.Serialization.StringExtension.Equals(m.Id, id, true, System.StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
		}

		/// <summary>
		/// Removes the first item in the TimeItemCollection which identity match the specified identity.
		/// </summary>
		/// <param name="typeId">A type identity.</param>
		/// <param name="id">An item identity.</param>
		/// <returns>System.Boolean</returns>
		/// <remarks>
		/// The Remove method removes the first item in the TimeItemCollection which identity match the specified identity.
		/// </remarks>
		public bool Remove(string typeId, string id)
		{
			var fItem = this.FindItem(typeId, id);
			// The && short-circuits, so a missing item returns false without calling the base
			// Remove.
			return fItem != null && this.Remove(fItem);
		}

		/// <summary>
		/// Removes the first item in the TimeItemCollection which identity match the specified identity.
		/// </summary>
		/// <param name="typeId">A type identity.</param>
		/// <param name="ids">An enumerable list of item identities.</param>
		/// <remarks>
		/// The Remove method removes the first item in the TimeItemCollection which identity match the specified identity.
		/// </remarks>
		public void Remove(string typeId, IEnumerable<string> ids)
		{
			if (ids == null)
				return;
			// Each occurrence of an id removes at most one matching entry; a null or blank id
			// removes nothing, because FindItem returns null for it.
			foreach (var fId in ids)
				this.Remove(typeId, fId);
		}

		/// <summary>
		/// Updates the first TimeItem in the TimeItemCollection which identity match the specified identity.
		/// </summary>
		/// <param name="id">An item identity.</param>
		/// <param name="typeId">A type identity.</param>
		/// <param name="name">The name.</param>
		/// <param name="time">The time.</param>
		/// <returns>System.Boolean</returns>
		/// <remarks>
		/// The Update method updates the first TimeItem in the TimeItemCollection which identity match the specified identity.
		/// </remarks>
		public bool Update(string id, string typeId, string name, DateTime time)
		{
			var fItem = this.FindItem(typeId, id);
			if (fItem != null)
			{

				// Only name and time change here: DataItem and DataItemContext keep their values,
				// unlike the four-argument AddOrUpdate, and a missing item is not added.
				fItem.Name = name;
				fItem.Time = time;
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Updates the first TimeItem in the TimeItemCollection which identity match the specified identity.
		/// </summary>
		/// <param name="id">An item identity.</param>
		/// <param name="typeId">A type identity.</param>
		/// <param name="name">The name.</param>
		/// <param name="time">The time.</param>
		/// <param name="dataItem">An object.</param>
		/// <param name="dataItemContext">An object context.</param>
		/// <returns>System.Boolean</returns>
		/// <remarks>
		/// The Update method updates the first TimeItem in the TimeItemCollection which identity match the specified identity.
		/// </remarks>
		public bool Update(string id, string typeId, string name, DateTime time, object dataItem, string dataItemContext)
		{
			var fItem = this.FindItem(typeId, id);
			if (fItem != null)
			{

				// Behaves like AddOrUpdate on a found item, but returns false instead of adding
				// when nothing matches.
				fItem.Name = name;
				fItem.Time = time;
				fItem.DataItem = dataItem;
				fItem.DataItemContext = dataItemContext;
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Inserts an item into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="item">The object to insert. The value can be null for reference types.</param>
		/// <remarks>
		/// The InsertItem method inserts an item into the collection at the specified index.
		/// </remarks>
		protected override void InsertItem(int index, TimeItem item)
		{
			// The item is inserted first, then entries with the earliest Time are removed until
			// Count is at most MaxCount. Example: with MaxCount 10 and ten items, adding an
			// eleventh removes the one with the earliest Time. OrderBy is stable, so among equal
			// times the entry earlier in the collection goes first.
			base.InsertItem(index, item);
			while (Count > MaxCount)
			{
				// The oldest entry is looked up again on each pass, because each removal changes
				// the collection.
				var fItem = this.OrderBy(m => m.Time).FirstOrDefault();
				this.Remove(fItem);
			}
		}

		#endregion

		#region Static

		/// <summary>
		/// Deserializes a serialized TimeItemCollection.
		/// </summary>
		/// <param name="value">A JSON string.</param>
		/// <returns>TimeItemCollection</returns>
		/// <remarks>
		/// The Deserialize method deserializes a serialized TimeItemCollection,
		/// which have been serialized to JSON using the Serialize method.
		/// </remarks>
		public static TimeItemCollection Deserialize(string value)
		{
			// Without maxCount, the created collection keeps the default cap of ten.
			return Deserialize(value, null);
		}

		/// <summary>
		/// Deserializes a serialized TimeItemCollection.
		/// </summary>
		/// <param name="value">A JSON string.</param>
		/// <param name="maxCount">The max number of items.</param>
		/// <returns>TimeItemCollection</returns>
		/// <remarks>
		/// The Deserialize method deserializes a serialized TimeItemCollection,
		/// which have been serialized to JSON using the Serialize method.
		/// </remarks>
		public static TimeItemCollection Deserialize(string value, int? maxCount)
		{
			return Zendenia.Serialization.SerializerManager.Current.TryDeserialize<TimeItemCollection>(value, () =>
			{
				var fItem = new TimeItemCollection();
				// The factory lambda passed to TryDeserialize sets MaxCount on the collection it
				// builds, but only when maxCount has a value.
				if (maxCount.HasValue)
					fItem.MaxCount = maxCount.Value;
				return fItem;
			});
		}

		/// <summary>
		/// Serializes the current TimeItemCollection to JSON.
		/// </summary>
		/// <returns>System.String</returns>
		/// <remarks>
		/// The Serialize method serializes the current TimeItemCollection to JSON.
		/// </remarks>
		public string Serialize()
		{
			return Serialize(this);
		}

		/// <summary>
		/// Serializes a time item collection to JSON.
		/// </summary>
		/// <param name="item">A TimeItemCollection.</param>
		/// <returns>System.String</returns>
		/// <remarks>
		/// The Serialize method serializes a time item collection to JSON.
		/// </remarks>
		public static string Serialize(TimeItemCollection item)
		{
			// Goes through the UI serializer manager's business-object method, while Deserialize
			// uses the Zendenia.Serialization manager.
			return Zendenia.UI.Serialization.SerializerManager.Current.SerializeBusinessObject(item);
		}

		#endregion
	}
}
