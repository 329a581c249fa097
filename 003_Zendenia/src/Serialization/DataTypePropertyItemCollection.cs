/*
 * Keeps data-type rules keyed by their DataType, so each data type has at most one rule, and a
 * second rule for the same type makes Add throw. The typed Add overloads build an item that holds
 * either a value provider or a converter, never both, and return it for further setup. GetItem
 * gives null for an unmapped type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.Serialization
{
	public class DataTypePropertyItemCollection : KeyedCollection<Zendenia.Data.DataType, DataTypePropertyItem>
	{
		public DataTypePropertyItem Add(Zendenia.Data.DataType dataType, IValueProvider valueProvider)
		{
			return Add(dataType, valueProvider, null, null);
		}
		public DataTypePropertyItem Add(Zendenia.Data.DataType dataType, IValueProvider valueProvider, Type propertyType)
		{
			return Add(dataType, valueProvider, propertyType, null);
		}
		public DataTypePropertyItem Add(Zendenia.Data.DataType dataType, IValueProvider valueProvider, Type propertyType, int? displayPosition)
		{
			var item = new DataTypePropertyItem()
			{
				DataType = dataType,
				DisplayPosition = displayPosition,
				PropertyType = propertyType,
				ValueProvider = valueProvider,
			};
			// Goes through KeyedCollection, which reads the key via GetKeyForItem; a duplicate
			// DataType throws ArgumentException.
			Add(item);
			return item;
		}

		public DataTypePropertyItem Add(Zendenia.Data.DataType dataType, IJsonConverter memberConverter)
		{
			return Add(dataType, memberConverter, null, null);
		}
		public DataTypePropertyItem Add(Zendenia.Data.DataType dataType, IJsonConverter memberConverter, Type propertyType)
		{
			return Add(dataType, memberConverter, propertyType, null);
		}
		public DataTypePropertyItem Add(Zendenia.Data.DataType dataType, IJsonConverter memberConverter, Type propertyType, int? displayPosition)
		{
			var item = new DataTypePropertyItem()
			{
				DataType = dataType,
				DisplayPosition = displayPosition,
				PropertyType = propertyType,
				MemberConverter = memberConverter,
			};
			Add(item);
			return item;
		}

		/// <summary>
		/// A null sequence is treated as empty. Items are added in order, so a duplicate stops the
		/// loop partway and the items before it stay in the collection.
		/// </summary>
		public void AddRange(IEnumerable<DataTypePropertyItem> items)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				this.Add(item);
			}
		}

		public DataTypePropertyItemCollection()
		{
		}
		public DataTypePropertyItemCollection(IEnumerable<DataTypePropertyItem> items)
		{
			this.AddRange(items);
		}

		/// <summary>
		/// Returns null rather than throwing when the type has no rule, so the resolver can test
		/// for a match with one call.
		/// </summary>
		public DataTypePropertyItem GetItem(Zendenia.Data.DataType type)
		{
			if (!Contains(type))
				return null;
			return this[type];
		}
		protected override Zendenia.Data.DataType GetKeyForItem(DataTypePropertyItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			return item.DataType;
		}
	}
}
