using System;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Contains extension methods for the Type class.
	/// </summary>
	public static class TypeExtension
	{
		/// <summary>
		/// True for DateTime and DateTimeOffset and their nullable forms.
		/// </summary>
		public static bool IsDateTime(this Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type == typeof(DateTime) || type == typeof(DateTimeOffset);
		}

		/// <summary>
		/// True for the integral and floating-point types and decimal, and their nullable forms.
		/// </summary>
		public static bool IsNumeric(this Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;
			switch (Type.GetTypeCode(type))
			{
				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					return !type.IsEnum;
				default:
					return false;
			}
		}
	}
}
