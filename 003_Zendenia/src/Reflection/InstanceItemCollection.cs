/*
 * Keeps an ordered list of factory-name and context pairs and converts the whole list to and from
 * a string through SerializerManager.Current.
 */
using Zendenia.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.Reflection
{
	public class InstanceItemCollection : Collection<InstanceItem>
	{
		public void Add(string factoryTypeName, string context)
		{
			var item = new InstanceItem
			{
				FactoryTypeName = factoryTypeName,
				Context = context,
			};
			base.Add(item);
		}
		/// <summary>
		/// Inserts the items of a collection into the collection.
		/// </summary>
		/// <param name="items">An <see cref="IEnumerable{T}"/> of items to add to the collection.</param>
		public void AddRange(IEnumerable<InstanceItem> items)
		{
			// A null sequence adds nothing, but null entries inside a non-null sequence are still
			// added.
			if (items == null)
				return;
			foreach (var item in items)
				Add(item);
		}

		public static InstanceItemCollection Deserialize(string value)
		{
			return Deserialize(value, null);
		}
		public static InstanceItemCollection Deserialize(string value, InstanceItemCollection defaultValue)
		{
			// The fallback delegate supplies defaultValue, which is null when the one-argument
			// overload is used.
			return Serialization.SerializerManager.Current.TryDeserialize(value, () =>
			{
				return defaultValue;
			});
		}

		public string Serialize()
		{
			return Serialize(this);
		}
		public static string Serialize(InstanceItemCollection context)
		{
			return Serialization.SerializerManager.Current.SerializeObject(context);
		}
	}
}
