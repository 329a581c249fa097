/*
 * Keys ItemMapping entries by their Item string so that a name can be translated into the names it
 * stands for. GetItems returns the mapped names for a known key. It returns a one-element list
 * holding the name itself when there is no entry, and null for blank input.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.Web
{
	public class ItemMappingCollection : KeyedCollection<string, ItemMapping>
	{
		#region Methods

		public void Add(string item, params string[] mappedItems)
		{
			var itemMapping = new ItemMapping() { Item = item };
			if (mappedItems != null)
			{
				foreach (var mappedItem in mappedItems)
					itemMapping.MappedItems.Add(mappedItem);
			}
			// A second mapping with the same Item throws, because KeyedCollection keys must be
			// unique.
			this.Add(itemMapping);
		}
		public IEnumerable<string> GetItems(string item)
		{
			if (string.IsNullOrWhiteSpace(item))
				return null;
			var itemMapping = this.FindItemMapping(item);
			if (itemMapping != null)
				return itemMapping.MappedItems;
			// Unmapped names pass through unchanged; for example, GetItems("Orders") with no entry
			// yields ["Orders"].
			return new List<string>(new string[] { item });
		}
		public ItemMapping FindItemMapping(string item)
		{
			if (string.IsNullOrWhiteSpace(item))
				return null;
			if (this.Contains(item))
				return this[item];
			return null;
		}

		#endregion
		#region IKeyedCollection

		protected override string GetKeyForItem(ItemMapping item)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));
			return item.Item;
		}

		#endregion
	}
}
