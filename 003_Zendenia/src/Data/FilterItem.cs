using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Serialization;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a filter item used to specify field values for queries.
	/// </summary>
	public sealed class FilterItem : FieldValueItem, IFilterItem
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the FilterItem class.
		/// </summary>
		public FilterItem() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the FilterItem class for a single, not array, value.
		/// </summary>
		public FilterItem(string fieldName, ComparisonOperator comparisonOperator, string value, DataType valueDataType) : this(fieldName, comparisonOperator, value, valueDataType, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the FilterItem class using the specified parameters.
		/// </summary>
		public FilterItem(string fieldName, ComparisonOperator comparisonOperator, string value, DataType valueDataType, bool valueIsArray) : base(fieldName, value, valueDataType, valueIsArray)
		{
			this.ComparisonOperator = comparisonOperator;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.
		/// </summary>
		public ComparisonOperator ComparisonOperator { get; set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Builds a new item from the same field name, operator, serialized value, data type and
		/// array flag. Changing the copy's properties does not affect this item.
		/// </summary>
		public FilterItem Copy()
		{
			// The value is passed as its serialized string, so the copy takes it without
			// serializing it again.
			return new FilterItem(this.FieldName, this.ComparisonOperator, this.Value, this.ValueDataType, this.ValueIsArray);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		/// <param name="dataType">A data type that specifies the value data type.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, object value, DataType dataType)
		{
			// Each overload sets the operator, the data type, the array flag and the value
			// together, so the four always describe one filter. An overload that left out one of
			// them would keep the previous setting.
			this.ComparisonOperator = comparisonOperator;
			// The data type is set before serializing, because SerializeObject reads ValueDataType
			// to choose the format.
			this.ValueDataType = dataType;
			// Single-value overloads always clear the array flag, even when the item held a list
			// before.
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.SerializeObject(value, this.ValueDataType);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Boolean value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Boolean;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, byte value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Byte;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Char value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Char;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, DateTime value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.DateTime;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, DateTimeOffset value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.DateTimeOffset;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Guid value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Guid;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, decimal value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Decimal;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, double value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Double;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Int16 value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Int16;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Int32 value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Int32;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Int64 value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Int64;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Single value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Single;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, string value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.String;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, TimeSpan value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.TimeSpan;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Byte[] value)
		{
			// A byte array is stored as one Binary value, not as a list. The IEnumerable<Byte>
			// overload is the one that builds a list of Byte values.
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Binary;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Geography value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Geography;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Geometry value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Geometry;
			this.ValueIsArray = false;
			this.Value = SerializerManager.Current.Serialize(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, Enum value)
		{
			// Overload for a single enum value: the value is stored as its underlying integer
			// type, so the filter compares numbers, not enum names.
			Type type;
			Type enumType;
			Object obj;

			// A null value or a number not defined in the enum leaves the item unchanged, so any
			// earlier operator, type and value stay in place.
			if (value == null)
				return;
			type = value.GetType();
			if (!Enum.IsDefined(type, value))
				return;
			enumType = Enum.GetUnderlyingType(type);
			// Parsing the name back gives a boxed value of the enum type, and unboxing that as its
			// exact underlying type is what the casts below need. For an enum based on Int32, for
			// example, the box unboxes as Int32 and not as Int64.
			obj = Enum.Parse(type, value.ToString(), true);

			// The operator and the array flag are set only after both checks pass, so a rejected
			// enum value changes nothing.
			this.ComparisonOperator = comparisonOperator;
			this.ValueIsArray = false;
			// Only Byte, Int16, Int32 and Int64 underlying types are mapped. For any other
			// underlying type the operator is set and the array flag is cleared, but the data type
			// and the value are left as they were.
			if (enumType == typeof(Byte))
			{
				this.ValueDataType = DataType.Byte;
				this.Value = SerializerManager.Current.Serialize((Byte)obj);
			}
			else if (enumType == typeof(Int16))
			{
				this.ValueDataType = DataType.Int16;
				this.Value = SerializerManager.Current.Serialize((Int16)obj);
			}
			else if (enumType == typeof(Int32))
			{
				this.ValueDataType = DataType.Int32;
				this.Value = SerializerManager.Current.Serialize((Int32)obj);
			}
			else if (enumType == typeof(Int64))
			{
				this.ValueDataType = DataType.Int64;
				this.Value = SerializerManager.Current.Serialize((Int64)obj);
			}
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, IEnumerable<Byte> value)
		{
			// List overloads set the array flag, so the value is stored as a serialized array of
			// the stated element type.
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Byte;
			this.ValueIsArray = true;
			this.Value = SerializerManager.Current.SerializeArray(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, IEnumerable<Int16> value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Int16;
			this.ValueIsArray = true;
			this.Value = SerializerManager.Current.SerializeArray(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, IEnumerable<Int32> value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Int32;
			this.ValueIsArray = true;
			this.Value = SerializerManager.Current.SerializeArray(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, IEnumerable<Int64> value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Int64;
			this.ValueIsArray = true;
			this.Value = SerializerManager.Current.SerializeArray(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, IEnumerable<string> value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.String;
			this.ValueIsArray = true;
			this.Value = SerializerManager.Current.SerializeArray(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter(ComparisonOperator comparisonOperator, IEnumerable<Guid> value)
		{
			this.ComparisonOperator = comparisonOperator;
			this.ValueDataType = DataType.Guid;
			this.ValueIsArray = true;
			this.Value = SerializerManager.Current.SerializeArray(value);
		}
		/// <summary>
		/// Specifies the field value comparison options.
		/// </summary>
		/// <param name="comparisonOperator">A filter comparison operator that specifies which operator to use when comparing the field value to the specified value.</param>
		/// <param name="value">A value.</param>
		public void SetFilter<T>(ComparisonOperator comparisonOperator, IEnumerable<T> value)
			where T : struct
		{
			// Overload for a sequence of enum values. The constraint allows any struct, but the
			// element type must be an enum, or Enum.GetUnderlyingType throws.
			Type enumType;

			// A null sequence leaves the item unchanged.
			if (value == null)
				return;
			// The element type is taken from T, so arrays, lists and projections of the same
			// enum type all give the same underlying type.
			enumType = Enum.GetUnderlyingType(typeof(T));

			this.ComparisonOperator = comparisonOperator;
			this.ValueIsArray = true;
			// As in the single-value overload, only Byte, Int16, Int32 and Int64 underlying types
			// set the data type and the value. Any other underlying type leaves both as they were,
			// while the operator and the array flag still change.
			if (enumType == typeof(Byte))
			{
				this.ValueDataType = DataType.Byte;
				// Cast unboxes each enum element as the underlying type, which works only because
				// the branch matches that exact type. An empty sequence gives an empty serialized
				// array.
				this.Value = SerializerManager.Current.SerializeArray(value.Cast<Byte>());
			}
			else if (enumType == typeof(Int16))
			{
				this.ValueDataType = DataType.Int16;
				this.Value = SerializerManager.Current.SerializeArray(value.Cast<Int16>());
			}
			else if (enumType == typeof(Int32))
			{
				this.ValueDataType = DataType.Int32;
				this.Value = SerializerManager.Current.SerializeArray(value.Cast<Int32>());
			}
			else if (enumType == typeof(Int64))
			{
				this.ValueDataType = DataType.Int64;
				this.Value = SerializerManager.Current.SerializeArray(value.Cast<Int64>());
			}
		}
		/// <summary>
		/// Creates a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// The text comes from the SQL manager of the current system context, so it depends on
			// that context being set up and is not a plain description of the fields.
			return SystemContext.Current.SqlManager.GetSqlWhere(this);
		}

		#endregion

		#region IFilterItem Members

		object IFilterItem.Value
		{
			// The interface exposes the value read back through GetFieldValue rather than the
			// serialized string held in Value.
			get { return this.GetFieldValue(); }
		}

		/// <summary>
		/// A plain filter item always reports And. The setter ignores any value assigned, so the
		/// logical operator cannot be changed through the interface.
		/// </summary>
		LogicalOperator IFilterItem.LogicalOperator
		{
			get { return LogicalOperator.And; }
			set { }
		}

		/// <summary>
		/// A plain filter item has no sub-filters and returns null, not an empty collection, so
		/// callers must check for null before using the result.
		/// </summary>
		ICollection<IFilterItem> IFilterItem.GetSubFilters()
		{
			return null;
		}
		#endregion
	}
}
