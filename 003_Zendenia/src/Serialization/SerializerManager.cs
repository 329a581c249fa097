/*
 * Converts values to and from strings. Scalar types use this class's own formatting, while
 * objects, string and Guid arrays, and XML go to a pluggable ISerializer. Scalars are written in
 * the invariant culture with fixed formats and are read back by per-type parsers that a DataType
 * switch selects; numeric arrays become text joined by a separator. Object, XML and TryDeserialize
 * calls are passed to the Serializer property as they are, except where a shortcut overload first
 * builds SerializerSettings. A shared instance wraps a new Serializer and is created lazily the
 * first time Current is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using Zendenia;
using Zendenia.Data;

namespace Zendenia.Serialization
{
	public class SerializerManager
	{
		#region Constructors

		/// <summary>
		/// The serializer is stored without a null check; with null, every pass-through method
		/// throws NullReferenceException when called.
		/// </summary>
		public SerializerManager(ISerializer serializer)
		{
			this.Serializer = serializer;
		}

		#endregion

		#region ISerializer

		/// <summary>
		/// Separates the numbers in the array text of SerializeArray and DeserializeArray. A
		/// semicolon does not clash with the invariant decimal point or with the comma thousands
		/// separator that NumberStyles.Any accepts.
		/// </summary>
		public const string NumberSeparator = ";";
		/// <summary>
		/// Public and settable, so the backend can be swapped after construction, including on the
		/// shared Current instance.
		/// </summary>
		public ISerializer Serializer { get; set; }

		public object Deserialize(string value)
		{
			return this.Serializer.Deserialize(value);
		}
		public object Deserialize(string value, SerializerSettings settings)
		{
			return this.Serializer.Deserialize(value, settings);
		}
		public T Deserialize<T>(string value)
		{
			return this.Serializer.Deserialize<T>(value);
		}
		public T Deserialize<T>(string value, SerializerSettings settings)
		{
			return this.Serializer.Deserialize<T>(value, settings);
		}
		/// <summary>
		/// Parses text into a boxed value of the CLR type that matches the DataType. The decimal,
		/// double and float cases use TryParse, so bad text gives null rather than an exception.
		/// String and Xml return the text as it is, and Binary returns its UTF-8 bytes.
		/// </summary>
		public object Deserialize(string value, DataType type)
		{
			switch (type)
			{
				case DataType.Boolean:
					return value.ToNullableBoolean();
				case DataType.Char:
					return value.ToNullableChar();
				case DataType.DateTime:
					// The invariant culture is passed so that text in the "s" form written by
					// Serialize(DateTime), yyyy-MM-ddTHH:mm:ss, reads back whatever the current
					// culture is.
					return value.ToNullableDateTime(System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
				case DataType.DateTimeOffset:
					return value.ToNullableDateTimeOffset(System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
				// Numbers are read with the invariant culture that Serialize writes them in.
				case DataType.Decimal:
					// NumberStyles.Any also allows thousands separators, currency symbols and
					// exponents, so "1,234.5" reads as 1234.5.
					return decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var decimalValue) ? decimalValue : (decimal?)null;
				case DataType.Double:
					return double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var doubleValue) ? doubleValue : (double?)null;
				case DataType.Byte:
					return value.ToNullableByte();
				case DataType.Int16:
					return value.ToNullableInt16();
				case DataType.Int32:
					return value.ToNullableInt32();
				case DataType.Int64:
					return value.ToNullableInt64();
				case DataType.Single:
					return float.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var singleValue) ? singleValue : (float?)null;
				case DataType.String:
					return value;
				case DataType.TimeSpan:
					return value.ToNullableTimeSpan(System.Globalization.CultureInfo.InvariantCulture);
				case DataType.Guid:
					return value.ToNullableGuid();
				case DataType.Xml:
					return value;
				case DataType.Binary:
					// A null string gives null, and an empty string gives an empty array.
					// Serialize(byte[]) turns an empty array into null, so an empty byte array
					// comes back as null.
					if (value == null)
						return null;
					return Encoding.UTF8.GetBytes(value);
				case DataType.Geography:
					return Geography.Deserialize(value);
				case DataType.Geometry:
					return Geometry.Deserialize(value);
				default:
					// Any DataType without a case here throws NotImplementedException.
					throw new NotImplementedException(type.ToString() + " not implemented!");
			}
		}
		/// <summary>
		/// Turns separator-joined text back into a typed array. Numeric types are split on
		/// NumberSeparator and parsed one part at a time. String and Guid arrays are read by the
		/// Serializer in the form SerializeArray writes them. Input that is null, empty or
		/// whitespace gives null, not an empty array.
		/// </summary>
		public object DeserializeArray(string value, DataType type)
		{
			if (string.IsNullOrWhiteSpace(value))
				return null;
			switch (type)
			{
				case DataType.Decimal:
					// RemoveEmptyEntries drops the empty parts left by doubled or trailing
					// separators, and parts that fail to parse are skipped. For example,
					// "1.5;;x;2" splits into "1.5", "x" and "2", and gives [1.5, 2].
					var decimalParts = value.Split(new string[] { NumberSeparator }, StringSplitOptions.RemoveEmptyEntries);
					var decimalList = new List<decimal>();
					foreach (var part in decimalParts)
					{
						var decimalNumber = decimal.TryParse(part, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var decimalPart) ? decimalPart : (decimal?)null;
						if (decimalNumber.HasValue)
							decimalList.Add(decimalNumber.Value);
					}
					return decimalList.ToArray();
				case DataType.Double:
					var doubleParts = value.Split(new string[] { NumberSeparator }, StringSplitOptions.RemoveEmptyEntries);
					var doubleList = new List<double>();
					foreach (var part in doubleParts)
					{
						var doubleNumber = double.TryParse(part, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var doublePart) ? doublePart : (double?)null;
						if (doubleNumber.HasValue)
							doubleList.Add(doubleNumber.Value);
					}
					return doubleList.ToArray();
				case DataType.Byte:
					// Byte and integer parts go through the ToNullable helpers, and a part that
					// gives no value is skipped rather than failing the whole array.
					var byteParts = value.Split(new string[] { NumberSeparator }, StringSplitOptions.RemoveEmptyEntries);
					var byteList = new List<byte>();
					foreach (var part in byteParts)
					{
						var byteValue = part.ToNullableByte();
						if (byteValue.HasValue)
							byteList.Add(byteValue.Value);
					}
					return byteList.ToArray();
				case DataType.Int16:
					var int16Parts = value.Split(new string[] { NumberSeparator }, StringSplitOptions.RemoveEmptyEntries);
					var int16List = new List<Int16>();
					foreach (var part in int16Parts)
					{
						var int16Value = part.ToNullableInt16();
						if (int16Value.HasValue)
							int16List.Add(int16Value.Value);
					}
					return int16List.ToArray();
				case DataType.Int32:
					var int32Parts = value.Split(new string[] { NumberSeparator }, StringSplitOptions.RemoveEmptyEntries);
					var int32List = new List<int>();
					foreach (var part in int32Parts)
					{
						var int32Value = part.ToNullableInt32();
						if (int32Value.HasValue)
							int32List.Add(int32Value.Value);
					}
					return int32List.ToArray();
				case DataType.Int64:
					var int64Parts = value.Split(new string[] { NumberSeparator }, StringSplitOptions.RemoveEmptyEntries);
					var int64List = new List<Int64>();
					foreach (var part in int64Parts)
					{
						var int64Value = part.ToNullableInt64();
						if (int64Value.HasValue)
							int64List.Add(int64Value.Value);
					}
					return int64List.ToArray();

				// Strings are not split on the separator, so a string that contains ";" survives.
				// SerializeArray writes these arrays through the Serializer, and the Serializer
				// reads them back here.
				case DataType.String:
					return this.Deserialize<string[]>(value);
				case DataType.Guid:
					return this.Deserialize<Guid[]>(value);
				// Types with no array form here, such as Boolean or DateTime, throw.
				default:
					throw new NotImplementedException(type.ToString() + " not implemented!");
			}
		}
		/// <summary>
		/// These overloads set the root element name to null and writeArrayAttribute to false
		/// before they reach the Serializer.
		/// </summary>
		public XDocument DeserializeXml(string value)
		{
			return this.DeserializeXml(value, null);
		}
		public XDocument DeserializeXml(string value, string deserializeRootElementName)
		{
			return this.DeserializeXml(value, deserializeRootElementName, false);
		}
		public XDocument DeserializeXml(string value, string deserializeRootElementName, bool writeArrayAttribute)
		{
			return this.Serializer.DeserializeXml(value, deserializeRootElementName, writeArrayAttribute);
		}
		/// <summary>
		/// The Serialize overloads write each scalar in a form that the matching DataType case of
		/// Deserialize parses back; a bool is written as "True" or "False".
		/// </summary>
		public string Serialize(bool value)
		{
			return value.ToString();
		}
		public string Serialize(char value)
		{
			return value.ToString();
		}
		/// <summary>
		/// "s" is the sortable pattern yyyy-MM-ddTHH:mm:ss, so fractional seconds and any offset or
		/// kind are not written.
		/// </summary>
		public string Serialize(DateTime value)
		{
			return value.ToString("s", System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(DateTimeOffset value)
		{
			// "u" is the universal sortable pattern yyyy-MM-dd HH:mm:ssZ. A DateTimeOffset is
			// converted to UTC first, so the text does not keep the original offset.
			return value.ToString("u", System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(decimal value)
		{
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(double value)
		{
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(byte value)
		{
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(Int16 value)
		{
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(Int32 value)
		{
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(Int64 value)
		{
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(float value)
		{
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(string value)
		{
			return value;
		}
		/// <summary>
		/// The bytes are read as UTF-8 text, the reverse of the Binary case of Deserialize; null
		/// and empty arrays both give null.
		/// </summary>
		public string Serialize(byte[] value)
		{
			if (value == null)
				return null;
			if (value.Length == 0)
				return null;
			return Encoding.UTF8.GetString(value, 0, value.Length);
		}
		public string Serialize(TimeSpan value)
		{
			// "c" is the constant, culture-invariant form [-][d.]hh:mm:ss[.fffffff], e.g. 1 day
			// and 2 hours gives "1.02:00:00".
			return value.ToString("c", System.Globalization.CultureInfo.InvariantCulture);
		}
		public string Serialize(Guid value)
		{
			// "D" gives 32 hex digits in hyphen-separated groups, without braces.
			return value.ToString("D");
		}
		/// <summary>
		/// The text comes from the value's own Serialize, and the Geography case of Deserialize
		/// reads it back through Geography.Deserialize.
		/// </summary>
		public string Serialize(Geography value)
		{
			if (value == null)
				return null;
			return value.Serialize();
		}
		public string Serialize(Geometry value)
		{
			if (value == null)
				return null;
			return value.Serialize();
		}
		/// <summary>
		/// Each number is formatted with the invariant culture, not the current one. In any
		/// culture, 1.5 and 2 are written as "1.5;2".
		/// </summary>
		public string SerializeArray(IEnumerable<decimal> value)
		{
			return string.Join(SerializerManager.NumberSeparator, value.Select(x => x.ToString(System.Globalization.CultureInfo.InvariantCulture)));
		}
		public string SerializeArray(IEnumerable<double> value)
		{
			return string.Join(SerializerManager.NumberSeparator, value.Select(x => x.ToString(System.Globalization.CultureInfo.InvariantCulture)));
		}
		/// <summary>
		/// Integer arrays use string.Join's default formatting, e.g. {1, 2, 3} gives "1;2;3". For
		/// these and the decimal and double overloads, an empty sequence gives "", which
		/// DeserializeArray returns as null rather than as an empty array.
		/// </summary>
		public string SerializeArray(IEnumerable<byte> value)
		{
			return string.Join(SerializerManager.NumberSeparator, value);
		}
		public string SerializeArray(IEnumerable<Int16> value)
		{
			return string.Join(SerializerManager.NumberSeparator, value);
		}
		public string SerializeArray(IEnumerable<Int32> value)
		{
			return string.Join(SerializerManager.NumberSeparator, value);
		}
		public string SerializeArray(IEnumerable<Int64> value)
		{
			return string.Join(SerializerManager.NumberSeparator, value);
		}
		/// <summary>
		/// String and Guid arrays are handed to the Serializer whole rather than joined with
		/// NumberSeparator, which matches the String and Guid cases of DeserializeArray.
		/// </summary>
		public string SerializeArray(IEnumerable<string> value)
		{
			return this.Serializer.Serialize(value);
		}
		public string SerializeArray(IEnumerable<Guid> value)
		{
			return this.Serializer.Serialize(value);
		}
		/// <summary>
		/// Shortcut that passes no property items, no default display position policy and no
		/// default position.
		/// </summary>
		public string SerializeBusinessObject(object value, Formatting formatting, bool ignoreServiceDataRowState)
		{
			return this.SerializeBusinessObject(value, formatting, ignoreServiceDataRowState, null, DisplayPositionPolicy.None, null);
		}
		/// <summary>
		/// Builds SerializerSettings from the arguments and serializes through the Serializer. When
		/// ignoreServiceDataRowState is set, the members named DataRowContext and DeletedItemKeys
		/// are registered as excluded items before the caller's items are added.
		/// </summary>
		public string SerializeBusinessObject(object value, Formatting formatting, bool ignoreServiceDataRowState, IEnumerable<PropertyItem> propertyItems, DisplayPositionPolicy defaultDisplayPositionPolicy, int? defaultDisplayPosition)
		{
			var settings = new SerializerSettings
			{
				Formatting = formatting,
				DefaultDisplayPositionPolicy = defaultDisplayPositionPolicy,
				DefaultDisplayPosition = defaultDisplayPosition
			};
			if (ignoreServiceDataRowState)
			{
				settings.PropertyItems.AddExcludedItem("DataRowContext");
				settings.PropertyItems.AddExcludedItem("DeletedItemKeys");
			}
			// The shorter overload passes null for propertyItems, so AddRange is reached with a
			// null collection on that path.
			settings.PropertyItems.AddRange(propertyItems);
			return this.Serializer.Serialize(value, settings);
		}
		/// <summary>
		/// Uses the Serializer's own defaults; the other overloads differ only in the settings they
		/// hand over.
		/// </summary>
		public string SerializeObject(object value)
		{
			return this.Serializer.Serialize(value);
		}
		public string SerializeObject(object value, Formatting formatting)
		{
			var settings = new SerializerSettings
			{
				Formatting = formatting
			};
			return this.Serializer.Serialize(value, settings);
		}
		public string SerializeObject(object value, SerializerSettings settings)
		{
			return this.Serializer.Serialize(value, settings);
		}
		/// <summary>
		/// Converts a loosely typed value to the CLR type of the DataType and then writes it with
		/// the matching Serialize overload. When the conversion helper yields no value or an as
		/// cast fails, the result is null instead of an exception.
		/// </summary>
		public string SerializeObject(object value, DataType type)
		{
			switch (type)
			{
				case DataType.Boolean:
					var booleanValue = value.ToNullableBoolean();
					if (!booleanValue.HasValue)
						return null;
					return this.Serialize(booleanValue.Value);
				case DataType.Char:
					var charValue = value.ToNullableChar();
					if (!charValue.HasValue)
						return null;
					return this.Serialize(charValue.Value);
				case DataType.DateTime:
					var dateTimeValue = value.ToNullableDateTime();
					if (!dateTimeValue.HasValue)
						return null;
					return this.Serialize(dateTimeValue.Value);
				case DataType.DateTimeOffset:
					var dateTimeOffsetValue = value.ToNullableDateTimeOffset();
					if (!dateTimeOffsetValue.HasValue)
						return null;
					return this.Serialize(dateTimeOffsetValue.Value);
				case DataType.Decimal:
					var decimalValue = value.ToNullableDecimal();
					if (!decimalValue.HasValue)
						return null;
					return this.Serialize(decimalValue.Value);
				case DataType.Double:
					var doubleValue = value.ToNullableDouble();
					if (!doubleValue.HasValue)
						return null;
					return this.Serialize(doubleValue.Value);
				case DataType.Byte:
					var byteValue = value.ToNullableByte();
					if (!byteValue.HasValue)
						return null;
					return this.Serialize(byteValue.Value);
				case DataType.Int16:
					var int16Value = value.ToNullableInt16();
					if (!int16Value.HasValue)
						return null;
					return this.Serialize(int16Value.Value);
				case DataType.Int32:
					var int32Value = value.ToNullableInt32();
					if (!int32Value.HasValue)
						return null;
					return this.Serialize(int32Value.Value);
				case DataType.Int64:
					var int64Value = value.ToNullableInt64();
					if (!int64Value.HasValue)
						return null;
					return this.Serialize(int64Value.Value);
				case DataType.Single:
					var floatValue = value.ToNullableSingle();
					if (!floatValue.HasValue)
						return null;
					return this.Serialize(floatValue.Value);
				case DataType.String:
					// String and Xml values are written through ObjectExtension.ToString with a
					// null second argument rather than through Serialize(string).
					return ObjectExtension.ToString(value, null);
				case DataType.TimeSpan:
					var timeSpanValue = value.ToNullableTimeSpan();
					if (!timeSpanValue.HasValue)
						return null;
					return this.Serialize(timeSpanValue.Value);
				case DataType.Guid:
					var guidValue = value.ToNullableGuid();
					if (!guidValue.HasValue)
						return null;
					return this.Serialize(guidValue.Value);
				case DataType.Xml:
					return ObjectExtension.ToString(value, null);
				case DataType.Binary:
					// A value that is not a byte[] becomes null through the as cast, and
					// Serialize(byte[]) then returns null.
					return this.Serialize(value as byte[]);
				case DataType.Geography:
					var geography = value as Geography;
					if (geography == null)
						return null;
					return this.Serialize(geography);
				case DataType.Geometry:
					var geometry = value as Geometry;
					if (geometry == null)
						return null;
					return this.Serialize(geometry);
				default:
					throw new NotImplementedException(type.ToString() + " not implemented!");
			}
		}
		/// <summary>
		/// These overloads set omitRootObject to false and settings to null before they reach the
		/// Serializer.
		/// </summary>
		public string SerializeXml(XNode node)
		{
			return this.SerializeXml(node, false);
		}
		public string SerializeXml(XNode node, bool omitRootObject)
		{
			return this.SerializeXml(node, omitRootObject, null);
		}
		public string SerializeXml(XNode node, bool omitRootObject, SerializerSettings settings)
		{
			return this.Serializer.SerializeXml(node, omitRootObject, settings);
		}
		public T TryDeserialize<T>(string value, Func<T> getDefaultValueHandler)
		{
			return this.Serializer.TryDeserialize<T>(value, getDefaultValueHandler);
		}
		public T TryDeserialize<T>(string value, Func<T> getDefaultValueHandler, SerializerSettings settings)
		{
			return this.Serializer.TryDeserialize<T>(value, getDefaultValueHandler, settings);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Lazy built from a factory uses its default thread-safe mode, so the shared instance is
		/// created once, on the first read of Current, even when several threads read it at the
		/// same time.
		/// </summary>
		private static readonly Lazy<SerializerManager> _Current = new Lazy<SerializerManager>(SerializerManager.GetSerializerManager);
		public static SerializerManager Current => _Current.Value;

		#endregion

		#region Private

		/// <summary>
		/// Factory for the shared instance; Current wraps a concrete Serializer, so that
		/// serializer's own defaults apply to calls through Current unless its Serializer property
		/// is replaced.
		/// </summary>
		private static SerializerManager GetSerializerManager()
		{
			return new SerializerManager(new Serializer());
		}

		#endregion
	}
}
