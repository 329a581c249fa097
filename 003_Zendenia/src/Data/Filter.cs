/*
 * Builds a tree of filter conditions that an SQL manager renders into a WHERE clause. Each Filter
 * node joins its leaf conditions (FilterItems) and nested nodes (ChildFilters) with one
 * LogicalOperator. Through IFilterItem it presents itself as a group whose GetSubFilters returns
 * the leaves followed by the children. The many AddFilterItem and AddCustomFilterItem overloads
 * turn a typed value into text through SerializerManager.Current, tag it with the matching
 * DataType and append the FilterItem through the private Add helper. EnsureValidFilter prunes a
 * filter to an allowed set of field names, and ToString passes the tree to
 * SystemContext.Current.SqlManager.
 */
using Zendenia.Collections;
using Zendenia.Security;
using Zendenia.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zendenia.Data
{
	/// <summary>
	/// A node in the filter tree. The same type serves as root and as nested group, so nesting is
	/// built by adding one Filter to another's ChildFilters.
	/// </summary>
	public sealed class Filter<TField> : IFilterItem
	{
		#region Private Members

		/// <summary>
		/// Both backing fields are created on first read of their property, so a node that never
		/// gets items or children holds no collections. A setter may store null, and the next read
		/// replaces it with an empty collection.
		/// </summary>
		FilterCollection<TField> _ChildFilters;
		FilterItemCollection<TField> _FilterItems;

		#endregion
		#region Properties

		/// <summary>
		/// Applies to every item and child of this node. The parameterless constructor sets it to
		/// And.
		/// </summary>
		public LogicalOperator LogicalOperator { get; set; }
		public FilterCollection<TField> ChildFilters
		{
			get
			{
				if (_ChildFilters == null)
					_ChildFilters = new FilterCollection<TField>();

				return _ChildFilters;
			}
			set
			{
				_ChildFilters = value;
			}
		}
		public FilterItemCollection<TField> FilterItems
		{
			get
			{
				if (_FilterItems == null)
					_FilterItems = new FilterItemCollection<TField>();

				return _FilterItems;
			}
			set
			{
				_FilterItems = value;
			}
		}
		/// <summary>
		/// These explicit IFilterItem members give the group neutral values: no field name, Equal,
		/// no value, DataType.Object and not an array. Its real content is reached through
		/// GetSubFilters.
		/// </summary>
		string IFilterItem.FieldName
		{
			get { return string.Empty; }
		}
		ComparisonOperator IFilterItem.ComparisonOperator
		{
			get { return ComparisonOperator.Equal; }
		}
		object IFilterItem.Value
		{
			get { return null; }
		}
		DataType IFilterItem.ValueDataType
		{
			get { return DataType.Object; }
		}
		bool IFilterItem.ValueIsArray
		{
			get { return false; }
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// A null argument adds nothing and returns null; otherwise the argument itself is
		/// returned, so calls can continue on the child.
		/// </summary>
		public Filter<TField> AddChildFilter(Filter<TField> item)
		{
			if (item == null)
				return null;

			ChildFilters.Add(item);
			return item;
		}
		/// <summary>
		/// Creates an empty child joined by logicalOperator and returns it, so conditions added to
		/// the result form a nested group. For example, root(And).AddChildFilter(Or) followed by
		/// two AddFilterItem calls on the child gives a tree meaning root AND (x OR y).
		/// </summary>
		public Filter<TField> AddChildFilter(LogicalOperator logicalOperator)
		{
			var filter = new Filter<TField>(logicalOperator);
			return AddChildFilter(filter);
		}
		/// <summary>
		/// These overloads take the field name as a plain string instead of a TField value. This
		/// object overload leaves the encoding to SerializeObject with the caller's dataType, while
		/// each typed overload below picks the DataType from its parameter type.
		/// </summary>
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, object value, DataType dataType)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.SerializeObject(value, dataType),
				dataType);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, bool value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Boolean);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, byte value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Byte);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, char value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Char);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, DateTime value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.DateTime);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, DateTimeOffset value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.DateTimeOffset);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, decimal value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Decimal);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, double value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Double);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, short value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Int16);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, int value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Int32);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, long value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Int64);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, float value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Single);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, string value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.String);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, TimeSpan value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.TimeSpan);
			Add(filterItem);

			return filterItem;
		}
		/// <summary>
		/// A byte[] becomes one Binary value, not a Byte array. Overload resolution picks this
		/// overload over the IEnumerable&lt;byte&gt; one because byte[] is an exact match.
		/// </summary>
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, byte[] value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Binary);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, Geography value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Geography);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, Geometry value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Geometry);
			Add(filterItem);

			return filterItem;
		}
		/// <summary>
		/// Accepts any boxed enum. Null, or a value that is not a declared member, returns null and
		/// adds nothing; for example a [Flags] combination such as Read | Write is rejected unless
		/// that combination is itself declared.
		/// </summary>
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, Enum value)
		{
			if (value == null)
				return null;

			Type type = value.GetType();
			if (!Enum.IsDefined(type, value))
				return null;

			// Parsing the value's own name gives back a boxed value of the same enum type, which
			// each branch below unboxes straight to the underlying integer type.
			var baseType = Enum.GetUnderlyingType(type);
			var baseValue = Enum.Parse(type, value.ToString(), true);

			if (baseType == typeof(byte))
			{
				var filterItem = new FilterItem(fieldName, comparisonOperator,
					SerializerManager.Current.Serialize((byte)baseValue), DataType.Byte);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(short))
			{
				var filterItem = new FilterItem(fieldName, comparisonOperator,
					SerializerManager.Current.Serialize((short)baseValue), DataType.Int16);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(int))
			{
				var filterItem = new FilterItem(fieldName, comparisonOperator,
					SerializerManager.Current.Serialize((int)baseValue), DataType.Int32);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(long))
			{
				var filterItem = new FilterItem(fieldName, comparisonOperator,
					SerializerManager.Current.Serialize((long)baseValue), DataType.Int64);
				Add(filterItem);
				return filterItem;
			}

			// Enums based on sbyte, ushort, uint or ulong match no branch, so nothing is added and
			// null is returned.
			return null;
		}
		/// <summary>
		/// The sequence overloads serialize all elements at once with SerializeArray and pass true
		/// as the trailing FilterItem argument, which the single-value overloads never do.
		/// </summary>
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, IEnumerable<byte> value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Byte, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, System.Collections.Generic.IEnumerable<short> value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Int16, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, IEnumerable<int> value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Int32, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, IEnumerable<long> value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Int64, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, IEnumerable<string> value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.String, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddCustomFilterItem(string fieldName, ComparisonOperator comparisonOperator, IEnumerable<Guid> value)
		{
			var filterItem = new FilterItem(fieldName, comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Guid, true);
			Add(filterItem);

			return filterItem;
		}
		/// <summary>
		/// A null sequence returns null. Unlike the single-value enum overload, the elements are
		/// not checked with Enum.IsDefined.
		/// </summary>
		public FilterItem AddCustomFilterItem<T>(string fieldName, ComparisonOperator comparisonOperator, IEnumerable<T> value)
			where T : struct
		{
			if (value == null)
				return null;

			// T must be an enum: for any other struct, such as decimal, Enum.GetUnderlyingType
			// throws ArgumentException before anything is added. For an int-based enum with
			// elements valued 1 and 3, the branch below serializes the Int32 array 1, 3.
			var baseType = Enum.GetUnderlyingType(typeof(T));
			if (baseType == typeof(byte))
			{
				var filterItem = new FilterItem(fieldName, comparisonOperator,
					SerializerManager.Current.SerializeArray(value.Cast<byte>()), DataType.Byte, true);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(short))
			{
				var filterItem = new FilterItem(fieldName, comparisonOperator,
					SerializerManager.Current.SerializeArray(value.Cast<short>()), DataType.Int16, true);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(int))
			{
				var filterItem = new FilterItem(fieldName, comparisonOperator,
					SerializerManager.Current.SerializeArray(value.Cast<int>()), DataType.Int32, true);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(long))
			{
				var filterItem = new FilterItem(fieldName, comparisonOperator,
					SerializerManager.Current.SerializeArray(value.Cast<long>()), DataType.Int64, true);
				Add(filterItem);
				return filterItem;
			}

			// Underlying types other than byte, short, int and long fall through to null, as in
			// the single-value overload.
			return null;
		}
		/// <summary>
		/// The field-id overloads mirror the string-named ones but take the name from
		/// fieldId.ToString(). For an enum TField that is the member name, e.g. a member Name
		/// yields "Name", which is also what EnsureValidFilter compares against. A null
		/// reference-type fieldId throws NullReferenceException.
		/// </summary>
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, object value, DataType dataType)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.SerializeObject(value, dataType), dataType);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, bool value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Boolean);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, byte value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Byte);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, char value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Char);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, DateTime value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.DateTime);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, DateTimeOffset value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.DateTimeOffset);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, Guid value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Guid);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, decimal value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Decimal);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, double value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Double);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, short value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Int16);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, int value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Int32);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, long value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Int64);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, float value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Single);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, string value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.String);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, TimeSpan value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.TimeSpan);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, byte[] value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.Serialize(value), DataType.Binary);
			Add(filterItem);

			return filterItem;
		}
		/// <summary>
		/// Same rules as the string-named enum overload: null or undeclared values, and enums with
		/// other underlying types, return null without adding an item.
		/// </summary>
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, Enum value)
		{
			if (value == null)
				return null;

			Type type = value.GetType();
			if (!Enum.IsDefined(type, value))
				return null;

			var baseType = Enum.GetUnderlyingType(type);
			var baseValue = Enum.Parse(type, value.ToString(), true);

			if (baseType == typeof(byte))
			{
				var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
					SerializerManager.Current.Serialize((byte)baseValue), DataType.Byte);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(short))
			{
				var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
					SerializerManager.Current.Serialize((short)baseValue), DataType.Int16);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(int))
			{
				var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
					SerializerManager.Current.Serialize((int)baseValue), DataType.Int32);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(long))
			{
				var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
					SerializerManager.Current.Serialize((long)baseValue), DataType.Int64);
				Add(filterItem);
				return filterItem;
			}

			return null;
		}
		/// <summary>
		/// As in the string-named set, a byte[] argument resolves to the Binary overload above, not
		/// to this one.
		/// </summary>
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, IEnumerable<byte> value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Byte, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, IEnumerable<short> value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Int16, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, IEnumerable<int> value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Int32, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, IEnumerable<long> value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Int64, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, IEnumerable<string> value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.String, true);
			Add(filterItem);

			return filterItem;
		}
		public FilterItem AddFilterItem(TField fieldId, ComparisonOperator comparisonOperator, IEnumerable<Guid> value)
		{
			var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
				SerializerManager.Current.SerializeArray(value), DataType.Guid, true);
			Add(filterItem);

			return filterItem;
		}
		/// <summary>
		/// Generic enum-sequence variant for field ids. T must be an enum or GetUnderlyingType
		/// throws, and a null sequence returns null before any item is built.
		/// </summary>
		public FilterItem AddFilterItem<T>(TField fieldId, ComparisonOperator comparisonOperator, IEnumerable<T> value)
			where T : struct
		{
			if (value == null)
				return null;

			var baseType = Enum.GetUnderlyingType(typeof(T));
			if (baseType == typeof(byte))
			{
				var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
					SerializerManager.Current.SerializeArray(value.Cast<byte>()), DataType.Byte, true);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(short))
			{
				var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
					SerializerManager.Current.SerializeArray(value.Cast<short>()), DataType.Int16, true);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(int))
			{
				var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
					SerializerManager.Current.SerializeArray(value.Cast<int>()), DataType.Int32, true);
				Add(filterItem);
				return filterItem;
			}
			if (baseType == typeof(long))
			{
				var filterItem = new FilterItem(fieldId.ToString(), comparisonOperator,
					SerializerManager.Current.SerializeArray(value.Cast<long>()), DataType.Int64, true);
				Add(filterItem);
				return filterItem;
			}

			return null;
		}
		/// <summary>
		/// Reading ChildFilters and FilterItems forces their lazy creation, so this node and the
		/// copy both end up with non-null collections. How deep the copy goes depends on each
		/// collection's own Copy.
		/// </summary>
		public Filter<TField> Copy()
		{
			return new Filter<TField>()
			{
				ChildFilters = ChildFilters.Copy(),
				FilterItems = FilterItems.Copy(),
				LogicalOperator = LogicalOperator
			};
		}
		/// <summary>
		/// Wraps this node as the only child of a new root and returns the root. For example,
		/// calling it with Or on a filter holding a = 1 AND b = 2 gives Or[(a = 1 AND b = 2)], and
		/// further children can then be added beside it as alternatives.
		/// </summary>
		public Filter<TField> CreateParentFilter(LogicalOperator logicalOperator)
		{
			var filter = new Filter<TField>()
			{
				LogicalOperator = logicalOperator
			};
			filter.AddChildFilter(this);
			return filter;
		}
		/// <summary>
		/// Params form that forwards the array to the sequence overload.
		/// </summary>
		public void EnsureValidFilter(LogicalOperator logicalOperator, bool requireAllParameters, params string[] parameters)
		{
			EnsureValidFilter(logicalOperator, requireAllParameters, parameters.AsEnumerable());
		}
		/// <summary>
		/// Keeps only the leaf conditions whose field names appear in parameters. Child filters are
		/// discarded and the operator is replaced even when parameters is null. Contains uses the
		/// collection's own comparer if parameters has one, otherwise case-sensitive string
		/// equality.
		/// </summary>
		public void EnsureValidFilter(LogicalOperator logicalOperator, bool requireAllParameters, IEnumerable<string> parameters)
		{
			ChildFilters.Clear();
			LogicalOperator = logicalOperator;
			if (parameters != null)
			{
				// Walks backwards so that removing an item does not shift the index of items not
				// yet visited.
				for (int i = FilterItems.Count - 1; i >= 0; i--)
				{
					// parameters is enumerated once per item and again for the count, so a lazily
					// built sequence is re-run each time.
					var filterItem = FilterItems[i];
					if (!parameters.Contains(filterItem.FieldName))
						FilterItems.Remove(filterItem);
				}
				// The check compares counts only. With parameters Name and Age, items Name, Age
				// and City are pruned to Name and Age and pass. Items holding only Name leave 1
				// against 2 and throw UnauthorizedException.
				if (requireAllParameters && (FilterItems.Count != parameters.Count()))
					throw new UnauthorizedException();
			}
		}
		/// <summary>
		/// Leaves come first, then child filters. A fresh list is built on each call, so adding to
		/// or removing from it leaves this node unchanged.
		/// </summary>
		ICollection<IFilterItem> IFilterItem.GetSubFilters()
		{
			var filters = new List<IFilterItem>(FilterItems);
			filters.AddRange(ChildFilters);
			return filters;
		}
		/// <summary>
		/// The text comes from SystemContext.Current.SqlManager, so it depends on which SQL manager
		/// is current when called.
		/// </summary>
		public override string ToString()
		{
			return SystemContext.Current.SqlManager.GetSqlWhere(this);
		}

		#endregion
		#region Private Methods

		/// <summary>
		/// Every AddFilterItem and AddCustomFilterItem overload goes through here, so each new
		/// condition joins this node's FilterItems, never a child's.
		/// </summary>
		void Add(FilterItem item)
		{
			FilterItems.Add(item);
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Collections stay null until first read; only the operator is set here.
		/// </summary>
		public Filter()
		{
			LogicalOperator = LogicalOperator.And;
		}
		public Filter(LogicalOperator logicalOperator)
		{
			this.LogicalOperator = logicalOperator;
		}

		#endregion
	}
}
