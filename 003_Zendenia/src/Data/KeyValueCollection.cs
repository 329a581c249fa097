namespace Zendenia.Data
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Represents a collection of key/value pairs.
	/// </summary>
	public class KeyValueCollection<TKey, TValue> : System.Collections.ObjectModel.Collection<KeyValue<TKey, TValue>>
	{
		#region Methods
		
		/// <summary>
		/// Adds an element with the specified key and value to the KeyValueCollection.
		/// </summary>
		public void Add(TKey key, TValue value)
		{
			KeyValue<TKey, TValue> item;

			item = new KeyValue<TKey, TValue>
			{
				Key = key,
				Value = value
			};
			// Duplicate keys are allowed, so the pair is appended even when an item with the same
			// key already exists.
			this.Add(item);
		}
		/// <summary>
		/// Creates a new KeyValueCollection that contains objects that have a key that is included in the specified collection.
		/// </summary>
		public KeyValueCollection<TKey, TValue> CopyByKey(IEnumerable<TKey> includedKeys)
		{
			KeyValueCollection<TKey, TValue> result;
            HashSet<TKey> keys;

			// A null key list yields an empty collection rather than a copy of every item.
			if (includedKeys == null)
				return new KeyValueCollection<TKey, TValue>();

			// The keys are loaded into a set so each lookup is constant time, and duplicate keys
			// in the argument collapse into one.
			keys = new HashSet<TKey>(includedKeys);
			result = new KeyValueCollection<TKey, TValue>();
			// Items keep their original order, and the copy holds the same KeyValue instances
			// rather than clones.
			foreach (KeyValue<TKey, TValue> item in this)
			{
				if (keys.Contains(item.Key))
					result.Add(item);
			}
			return result;
		}
		/// <summary>
		/// Creates a new KeyValueCollection that contains objects that have a value that is included in the specified collection.
		/// </summary>
		public KeyValueCollection<TKey, TValue> CopyByValue(IEnumerable<TValue> includedValues)
		{
			KeyValueCollection<TKey, TValue> result;
			HashSet<TValue> values;

			if (includedValues == null)
				return new KeyValueCollection<TKey, TValue>();

			values = new HashSet<TValue>(includedValues);
			result = new KeyValueCollection<TKey, TValue>();
			foreach (KeyValue<TKey, TValue> item in this)
			{
				if (values.Contains(item.Value))
					result.Add(item);
			}
			return result;
		}
		/// <summary>
		/// Finds the first occurence of a KeyValue object that has the same key as the specified key.
		/// </summary>
		public KeyValue<TKey, TValue> FindByKey(TKey key)
		{
			// Returns null when no key matches.
			return this.Where(o => o.Key.Equals(key)).FirstOrDefault();
		}
		/// <summary>
		/// Gets all keys from the collection.
		/// </summary>
		public TKey[] GetKeys()
		{
			return this.Select(o => o.Key).ToArray();
		}
		/// <summary>
		/// Gets all values from the collection.
		/// </summary>
		public TValue[] GetValues()
		{
			return this.Select(o => o.Value).ToArray();
		}
		/// <summary>
		/// Removes the first occurrence of a KeyValue object that has the same key as the specified key.
		/// </summary>
		public void RemoveByKey(TKey key)
		{
			KeyValue<TKey, TValue> item;

			// Only the first match is removed, so later items with the same key stay in the
			// collection.
			item = this.Where(o => o.Key.Equals(key)).FirstOrDefault();
			if (item != null)
				this.Remove(item);
		}
		/// <summary>
		/// Removes the first occurrence of a KeyValue object that has the same value as the specified value.
		/// </summary>
		public void RemoveByValue(TValue value)
		{
			KeyValue<TKey, TValue> item;

			// Only the first item with an equal value is removed, and none is removed when nothing
			// matches.
			item = this.Where(o => EqualityComparer<TValue>.Default.Equals(o.Value, value)).FirstOrDefault();
			if (item != null)
				this.Remove(item);
		}

		#endregion
	}
}
