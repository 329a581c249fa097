/*
 * Keeps access entries keyed by property name, taken from GetKeyForItem. Add and AddRange only
 * create new entries. Merge overwrites the levels of an existing entry in place or adds a new one,
 * using FindItem, which returns null instead of throwing when the name is absent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zendenia.Security
{
	public class PropertyItemCollection : KeyedCollection<string, PropertyItem>
	{
		#region Public methods

		/// <summary>
		/// A name already present throws, because the base keyed collection rejects duplicate keys;
		/// use Merge to overwrite instead.
		/// </summary>
		public void Add(string propertyName, int readAccessLevel, int writeAccessLevel)
		{
			var item = new PropertyItem() { PropertyName = propertyName, ReadAccessLevel = readAccessLevel, WriteAccessLevel = writeAccessLevel };

			base.Add(item);
		}
		public void AddRange(int readAccessLevel, int writeAccessLevel, string propertyPrefix, params string[] propertyNames)
		{
			AddRange(readAccessLevel, writeAccessLevel, propertyPrefix, propertyNames.AsEnumerable());
		}
		public void AddRange(int readAccessLevel, int writeAccessLevel, string propertyPrefix, IEnumerable<string> propertyNames)
		{
			if (propertyNames == null)
				return;

			foreach (var propertyName in propertyNames)
			{
				// A null, empty or whitespace prefix is ignored; otherwise it is joined with no
				// separator, so prefix "Address." and name "City" give the key "Address.City".
				if (string.IsNullOrWhiteSpace(propertyPrefix))
					this.Add(propertyName, readAccessLevel, writeAccessLevel);
				else
					this.Add(propertyPrefix + propertyName, readAccessLevel, writeAccessLevel);
			}
		}
		public PropertyItem Merge(string propertyName, int readAccessLevel, int writeAccessLevel)
		{
			var item = this.FindItem(propertyName);

			if (item != null)
			{
				item.ReadAccessLevel = readAccessLevel;
				item.WriteAccessLevel = writeAccessLevel;
			}
			else
			{
				item = new PropertyItem() { PropertyName = propertyName, ReadAccessLevel = readAccessLevel, WriteAccessLevel = writeAccessLevel };
				this.Add(item);
			}

			return item;
		}
		public PropertyItem FindItem(string propertyName)
		{
			// Blank names count as absent, so the key lookup is skipped for them.
			if (!string.IsNullOrWhiteSpace(propertyName) && base.Contains(propertyName))
				return base[propertyName];

			return null;
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// An entry with a null name cannot be keyed, so adding one is expected to fail in the base
		/// collection.
		/// </summary>
		protected override string GetKeyForItem(PropertyItem item)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));

			return item.PropertyName;
		}

		#endregion

	}
}
