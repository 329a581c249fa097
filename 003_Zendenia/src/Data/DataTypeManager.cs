/*
 * Maps a CLR type to its DataType value. Nullable wrappers are removed first, and enums are sent
 * to Object before the TypeCode switch runs. Types with no TypeCode of their own are then compared
 * one by one.
 */
using System;
using System.Xml.Linq;

namespace Zendenia.Data
{
	/// <summary>
	/// Maps .NET Framework types to DataType values.
	/// </summary>
	public static class DataTypeManager
	{
		#region Public Methods

		/// <summary>
		/// A nullable type maps like its underlying type; a type with no DataType of its own, and a
		/// null type, give Object.
		/// </summary>
		public static DataType GetDataType(Type type)
		{
			if (type == null)
				return DataType.Object;
			type = Nullable.GetUnderlyingType(type) ?? type;
			// This check runs before the switch because an enum's TypeCode is that of its
			// underlying integer, which would otherwise give Int32 and similar values.
			if (type.IsEnum)
				return DataType.Object;
			// TypeCode Empty, DBNull and Object match no case here and fall through to the checks
			// below.
			switch (Type.GetTypeCode(type))
			{
				case TypeCode.Boolean:
					return DataType.Boolean;
				case TypeCode.Char:
					return DataType.Char;
				case TypeCode.DateTime:
					return DataType.DateTime;
				case TypeCode.Decimal:
					return DataType.Decimal;
				case TypeCode.Double:
					return DataType.Double;
				case TypeCode.Byte:
					return DataType.Byte;
				case TypeCode.Int16:
					return DataType.Int16;
				case TypeCode.Int32:
					return DataType.Int32;
				case TypeCode.Int64:
					return DataType.Int64;
				case TypeCode.SByte:
					return DataType.SByte;
				case TypeCode.Single:
					return DataType.Single;
				case TypeCode.String:
					return DataType.String;
				case TypeCode.UInt16:
					return DataType.UInt16;
				case TypeCode.UInt32:
					return DataType.UInt32;
				case TypeCode.UInt64:
					return DataType.UInt64;
			}
			if (type == typeof(DateTimeOffset))
				return DataType.DateTimeOffset;
			if (type == typeof(TimeSpan))
				return DataType.TimeSpan;
			if (type == typeof(Guid))
				return DataType.Guid;
			// These are exact type matches, so derived types fall through to Object.
			if (type == typeof(byte[]))
				return DataType.Binary;
			if (type == typeof(Geography))
				return DataType.Geography;
			if (type == typeof(Geometry))
				return DataType.Geometry;
			// Any XNode subtype, such as XElement or XDocument, gives Xml.
			if (typeof(XNode).IsAssignableFrom(type))
				return DataType.Xml;
			return DataType.Object;
		}

		#endregion
	}
}
