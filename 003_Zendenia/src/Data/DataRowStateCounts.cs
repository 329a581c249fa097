using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of items in various data row states, per resource. 
	/// </summary>
	public class DataRowStateCountItemCollection : KeyedCollection<string, DataRowStateCountItem>
	{
		#region PUBLIC METHODS

		/// <summary>
		/// Adds a new resource name.
		/// </summary>
		/// <param name="resource">The resource name to add.</param>
		public void Add(string resource)
		{
			// Called only for its side effect: the resource gets a zero-count entry if missing; a
			// blank name is ignored.
			this.GetItem(resource);
		}
		/// <summary>
		/// Adds a new value item.
		/// </summary>
		/// <param name="resource">The resource name to add.</param>
		/// <param name="item">The value item normally found in a value item collection.</param>
		public void Add(string resource, IDataRowContextProvider item)
		{
			if (item == null)
				return;
			// The checks are exclusive and ordered, so an item that is both deleted and new counts
			// once, as deleted; one that is new and dirty counts as added.
			if (item.DataRowStateIsDeleted)
				Add(resource, 0, 0, 0, 1);
			else if (item.DataRowStateIsNew)
				Add(resource, 0, 0, 1, 0);
			else if (item.DataRowStateIsSelfDirty)
				Add(resource, 0, 1, 0, 0);
			else
				Add(resource, 1, 0, 0, 0);
		}
		/// <summary>
		/// Adds a new list item.
		/// </summary>
		/// <param name="resource">The resource name to add.</param>
		/// <param name="item">The list item normally found in a list item collection.</param>
		public void Add(string resource, IListContextProvider item)
		{
			if (item == null)
				return;
			// Only deleted keys are counted for a list; no other state is recorded for it. The
			// sequence is enumerated once here.
			Add(resource, 0, 0, 0, item.DeletedItemKeys.Count());
		}
		/// <summary>
		/// Adds a new item.
		/// </summary>
		/// <param name="resource">The resource name to add.</param>
		/// <param name="unchangedCount">The unchanged count to add.</param>
		/// <param name="modifiedCount">The modified count to add.</param>
		/// <param name="addedCount">The added count to add.</param>
		/// <param name="deletedCount">The deleted count to add.</param>
		public void Add(string resource, int unchangedCount, int modifiedCount, int addedCount, int deletedCount)
		{
			var Item = this.GetItem(resource);
			// Null means the resource name was null or whitespace, so such counts are dropped
			// silently.
			if (Item == null)
				return;
			// Counts are added, not replaced, so repeated calls for the same resource accumulate,
			// and negative arguments lower the totals.
			Item.UnchangedCount += unchangedCount;
			Item.ModifiedCount += modifiedCount;
			Item.AddedCount += addedCount;
			Item.DeletedCount += deletedCount;
		}
		/// <summary>
		/// Returns a description that summarizes the items contained in the current collection.
		/// </summary>
		/// <param name="addedCountFormat">The format for counting the number of items in added state. Use empty string to exclude this item. Example: {0} Added.</param>
		/// <param name="modifiedCountFormat">The format for counting the number of items in modified state. Use empty string to exclude this item. Example: {0} Modified.</param>
		/// <param name="deletedCountFormat">The format for counting the number of items in deleted state. Use empty string to exclude this item. Example: {0} Deleted.</param>
		/// <param name="unchangedCountFormat">The format for counting the number of items in unchanged state. Use empty string to exclude this item. Example: {0} Unchanged.</param>
		/// <returns>The count in separated lines.</returns>
		public string GetDescription(string addedCountFormat, string modifiedCountFormat, string deletedCountFormat, string unchangedCountFormat)
		{
			return GetDescription(addedCountFormat, modifiedCountFormat, deletedCountFormat, unchangedCountFormat, null);
		}
		/// <summary>
		/// Returns a description that summarizes the items contained in the current collection.
		/// </summary>
		/// <param name="addedCountFormat">The format for counting the number of items in added state. Use empty string to exclude this item. Example: {0} Added.</param>
		/// <param name="modifiedCountFormat">The format for counting the number of items in modified state. Use empty string to exclude this item. Example: {0} Modified.</param>
		/// <param name="deletedCountFormat">The format for counting the number of items in deleted state. Use empty string to exclude this item. Example: {0} Deleted.</param>
		/// <param name="unchangedCountFormat">The format for counting the number of items in unchanged state. Use empty string to exclude this item. Example: {0} Unchanged.</param>
		/// <param name="getResourceNameHandler">Used to convert the resource name to a user readable text format.</param>
		/// <returns>The count in separated lines.</returns>
		public string GetDescription(string addedCountFormat, string modifiedCountFormat, string deletedCountFormat, string unchangedCountFormat, Func<string, string> getResourceNameHandler)
		{
			// Defaults give "Resource: counts" entries, with a blank line between resources and ",
			// " between counts.
			return GetDescription(addedCountFormat, modifiedCountFormat, deletedCountFormat, unchangedCountFormat, getResourceNameHandler, "{0}: {1}", Environment.NewLine + Environment.NewLine, ", ");
		}
		/// <summary>
		/// Returns a description that summarizes the items contained in the current collection.
		/// </summary>
		/// <param name="addedCountFormat">The format for counting the number of items in added state. Use empty string to exclude this item. Example: {0} Added.</param>
		/// <param name="modifiedCountFormat">The format for counting the number of items in modified state. Use empty string to exclude this item. Example: {0} Modified.</param>
		/// <param name="deletedCountFormat">The format for counting the number of items in deleted state. Use empty string to exclude this item. Example: {0} Deleted.</param>
		/// <param name="unchangedCountFormat">The format for counting the number of items in unchanged state. Use empty string to exclude this item. Example: {0} Unchanged.</param>
		/// <param name="getResourceNameHandler">Used to convert the resource name to a user readable text format.</param>
		/// <param name="resourceFormat">The format for outputing the resource and count. Example: Resource: {1}.</param>
		/// <param name="resourceSeparator">The separator for output of resource and count.</param>
		/// <param name="countSeparator">The separator for items count. Example: 1 Added, 2 Modified.</param>
		/// <returns>The count.</returns>
		public string GetDescription(string addedCountFormat, string modifiedCountFormat, string deletedCountFormat, string unchangedCountFormat, Func<string, string> getResourceNameHandler, string resourceFormat, string resourceSeparator, string countSeparator)
		{
			var Description = new StringBuilder();
			foreach (var Item in this)
			{
				var ItemCount = string.Empty;
				// The order here fixes the output order (added, modified, deleted, unchanged),
				// whatever order the parameters were passed in; zero counts and blank formats are
				// skipped.
				if (!string.IsNullOrWhiteSpace(addedCountFormat) && Item.AddedCount > 0)
				{
					// The separator is inserted only between parts, so "2 Added, 1 Deleted" never
					// starts with ", ".
					if (!string.IsNullOrWhiteSpace(ItemCount))
						ItemCount += countSeparator;
					ItemCount += String.Format(CultureInfo.CurrentCulture, addedCountFormat, Item.AddedCount.ToString(CultureInfo.CurrentCulture));
				}
				if (!string.IsNullOrWhiteSpace(modifiedCountFormat) && Item.ModifiedCount > 0)
				{
					if (!string.IsNullOrWhiteSpace(ItemCount))
						ItemCount += countSeparator;
					ItemCount += String.Format(CultureInfo.CurrentCulture, modifiedCountFormat, Item.ModifiedCount.ToString(CultureInfo.CurrentCulture));
				}
				if (!string.IsNullOrWhiteSpace(deletedCountFormat) && Item.DeletedCount > 0)
				{
					if (!string.IsNullOrWhiteSpace(ItemCount))
						ItemCount += countSeparator;
					ItemCount += String.Format(CultureInfo.CurrentCulture, deletedCountFormat, Item.DeletedCount.ToString(CultureInfo.CurrentCulture));
				}
				if (!string.IsNullOrWhiteSpace(unchangedCountFormat) && Item.UnchangedCount > 0)
				{
					if (!string.IsNullOrWhiteSpace(ItemCount))
						ItemCount += countSeparator;
					ItemCount += String.Format(CultureInfo.CurrentCulture, unchangedCountFormat, Item.UnchangedCount.ToString(CultureInfo.CurrentCulture));
				}
				// A resource whose counts are all zero, or whose formats are all blank, is left
				// out of the description entirely.
				if (!string.IsNullOrWhiteSpace(ItemCount))
				{
					// The separator goes only between resources, never before the first or after
					// the last; an empty collection gives an empty string.
					if (Description.Length > 0)
						Description.Append(resourceSeparator);
					string ResourceName;
					if (getResourceNameHandler != null)
						ResourceName = getResourceNameHandler(Item.Resource);
					else
						ResourceName = Item.Resource;
					// Resource name is argument {0} and the joined counts {1}; a format without
					// {1} drops the counts.
					Description.Append(String.Format(CultureInfo.CurrentCulture, resourceFormat, ResourceName, ItemCount));
				}
			}
			return Description.ToString();
		}
		/// <summary>
		/// Gets the data row state item for the specified resource name.
		/// </summary>
		/// <param name="resource">The resource name.</param>
		/// <returns>Data row state item for the specified resource name.</returns>
		public DataRowStateCountItem GetItem(string resource)
		{
			// Null or whitespace names are not stored, so every key in the collection is
			// non-blank.
			if (string.IsNullOrWhiteSpace(resource))
				return null;
			// Lookup ignores case, so "Orders" and "orders" share one entry that keeps the casing
			// first added.
			if (!this.Contains(resource))
			{
				var Item = new DataRowStateCountItem() { Resource = resource };
				this.Add(Item);
				return Item;
			}
			else
				return this[resource];
		}
		#endregion
		#region PROTECTED METHODS

		/// <summary>
		/// When implemented in a derived class, extracts the key from the specified element.
		/// </summary>
		/// <param name="item">The element from which to extract the key.</param>
		/// <returns>The key for the specified element.</returns>
		protected override string GetKeyForItem(DataRowStateCountItem item)
		{
			// KeyedCollection calls this on insert; a null item fails here rather than being
			// stored under a null key.
			if (item == null)
				throw new ArgumentNullException("item");
			return item.Resource;
		}
		#endregion
		#region CONSTRUCTORS

		/// <summary>
		/// Initializes a new instance of the DataRowStateCountItemCollection class.
		/// </summary>
		public DataRowStateCountItemCollection() : base(StringComparer.OrdinalIgnoreCase)
		{
		}
		#endregion
	}
	/// <summary>
	/// Represents the count of items in various data row states, for a resource. 
	/// </summary>
	public class DataRowStateCountItem
	{
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Gets or sets the resource.
		/// </summary>
		public string Resource { get; set; }

		/// <summary>
		/// Gets or sets the unchanged count.
		/// </summary>
		public int UnchangedCount { get; set; }

		/// <summary>
		/// Gets or sets the modified count.
		/// </summary>
		public int ModifiedCount { get; set; }

		/// <summary>
		/// Gets or sets the added count.
		/// </summary>
		public int AddedCount { get; set; }

		/// <summary>
		/// Gets or sets the deleted count.
		/// </summary>
		public int DeletedCount { get; set; }
		#endregion
		#region CONSTRUCTORS

		/// <summary>
		/// Initializes a new instance of the DataRowStateCountItem class.
		/// </summary>
		public DataRowStateCountItem()
		{
		}
		#endregion
	}
}
