using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Zendenia.Serialization;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of text parameters found by key. Values are stored as invariant
	/// text; objects without a plain text form are stored as JSON.
	/// </summary>
	public class ParameterCollection : Collection<Parameter>
	{
		#region Public Methods

		/// <summary>
		/// Adds a parameter. Duplicate keys are allowed; the readers take the first one.
		/// </summary>
		public void Add(string key, string value)
		{
			this.Add(new Parameter() { Key = key, Value = value });
		}
		/// <summary>
		/// Adds a parameter: an enumeration value by its name, a value of a known data type in the
		/// invariant form of <see cref="SerializerManager"/>, any other object as JSON.
		/// </summary>
		public void Add(string key, object value)
		{
			this.Add(key, ToText(value));
		}
		/// <summary>
		/// Adds the specified parameters. A null collection is ignored.
		/// </summary>
		public void AddRange(IEnumerable<Parameter> items)
		{
			if (items == null)
				return;
			foreach (var item in items.ToList())
			{
				this.Add(item);
			}
		}
		/// <summary>
		/// Removes every parameter with the key.
		/// </summary>
		public void Remove(string key)
		{
			foreach (var item in this.Where(o => o.Key == key).ToList())
			{
				this.Remove(item);
			}
		}
		public bool ValueToBoolean(string key, bool defaultValue)
		{
			return this.GetValue(key).ToBoolean(defaultValue);
		}
		public T? ValueToNullableEnum<T>(string key) where T : struct
		{
			return this.GetValue(key).ToNullableEnum<T>();
		}
		public int? ValueToNullableInt32(string key)
		{
			return this.GetValue(key).ToNullableInt32();
		}
		public long? ValueToNullableInt64(string key)
		{
			return this.GetValue(key).ToNullableInt64();
		}
		/// <summary>
		/// Reads a JSON value; a missing, blank or invalid value gives the default.
		/// </summary>
		public T ValueToObject<T>(string key, T defaultValue)
		{
			return SerializerManager.Current.TryDeserialize<T>(this.GetValue(key), () => defaultValue);
		}
		/// <summary>
		/// Returns the value of the first parameter with the key, or the default when there is none.
		/// </summary>
		public string ValueToString(string key, string defaultValue)
		{
			var item = this.FirstOrDefault(o => o.Key == key);
			if (item == null)
				return defaultValue;
			return item.Value;
		}

		#endregion

		#region Private Methods

		private string GetValue(string key)
		{
			return this.ValueToString(key, null);
		}
		private static string ToText(object value)
		{
			if (value == null)
				return null;
			if (value is string)
				return (string)value;
			if (value is Enum)
				return value.ToString();
			var dataType = DataTypeManager.GetDataType(value.GetType());
			switch (dataType)
			{
				case DataType.Object:
				case DataType.SByte:
				case DataType.UInt16:
				case DataType.UInt32:
				case DataType.UInt64:
				case DataType.Xml:
					return SerializerManager.Current.SerializeObject(value);
			}
			return SerializerManager.Current.SerializeObject(value, dataType);
		}

		#endregion
	}
}
