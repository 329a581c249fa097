/*
 * Extension methods on object that test whether a value is a date or a number, and convert values
 * to nullable primitive types. Each converter returns null for null input and unboxes a value that
 * already has the target type. Any other value is turned into text by the ToString(string)
 * extension below, and that text goes to the matching Serialization.StringExtension method. The Is
 * checks build on these converters, so a string counts as a date or number only when its
 * conversion yields a value.
 */
using System;

namespace Zendenia.CodeGenerator
{
	public static class ObjectExtension
	{
		public static bool IsDateTime(this object value)
		{
			if (value == null)
				return false;

			// A Type argument goes to the Type overload, so it is judged as a type rather than as
			// an instance of System.Type.
			Type type = value as Type;
			if (type != null)
				return type.IsDateTime();

			if (value.GetType().IsDateTime())
				return true;

			// Strings count only when ToNullableDateTime yields a value; every other type that is
			// not a date returns false.
			if (value is string)
			{
				if (value.ToNullableDateTime().HasValue)
					return true;
			}

			return false;
		}
		public static bool IsNumeric(this object value)
		{
			if (value == null)
				return false;

			Type type = value as Type;
			if (type != null)
				return type.IsNumeric();

			if (value.GetType().IsNumeric())
				return true;

			// Strings are tested through decimal conversion, so text that fails that conversion is
			// not numeric.
			if (value is string)
			{
				if (value.ToNullableDecimal().HasValue)
					return true;
			}

			return false;
		}
		/// <summary>
		/// Returns defaultValue when value is null or when ToNullableInt32 yields no value.
		/// </summary>
		public static int ToInt32(this object value, int defaultValue)
		{
			int? nullValue = value.ToNullableInt32();
			if (!nullValue.HasValue)
				return defaultValue;

			return nullValue.Value;
		}
		public static bool? ToNullableBoolean(this object value)
		{
			if (value == null)
				return null;

			// Only a boxed bool is unboxed; anything else, such as the string "true", is converted
			// through its text.
			if (value is bool)
				return (bool)value;
			else
				return Serialization.StringExtension.ToNullableBoolean(value.ToString(null));
		}
		public static DateTime? ToNullableDateTime(this object value)
		{
			if (value == null)
				return null;

			if (value is DateTime)
				return (DateTime)value;
			else
				return Serialization.StringExtension.ToNullableDateTime(value.ToString(null));
		}
		public static decimal? ToNullableDecimal(this object value)
		{
			if (value == null)
				return null;

			if (value is decimal)
				return (decimal)value;
			else
				return Serialization.StringExtension.ToNullableDecimal(value.ToString(null));
		}
		public static double? ToNullableDouble(this object value)
		{
			if (value == null)
				return null;

			if (value is double)
				return (double)value;
			else
				return Serialization.StringExtension.ToNullableDouble(value.ToString(null));
		}
		public static byte? ToNullableByte(this object value)
		{
			if (value == null)
				return null;

			if (value is byte)
				return (byte)value;
			else
				return Serialization.StringExtension.ToNullableByte(value.ToString(null));
		}
		public static short? ToNullableInt16(this object value)
		{
			if (value == null)
				return null;

			if (value is short)
				return (short)value;
			else
				return Serialization.StringExtension.ToNullableInt16(value.ToString(null));
		}
		public static int? ToNullableInt32(this object value)
		{
			if (value == null)
				return null;

			// Boxed long values go through Convert.ToInt32, which throws OverflowException outside
			// the Int32 range instead of returning null; short and other types go through text.
			if (value is int || value is long)
				return Convert.ToInt32(value);
			else
				return Serialization.StringExtension.ToNullableInt32(value.ToString(null));
		}
		public static long? ToNullableInt64(this object value)
		{
			if (value == null)
				return null;

			if (value is long)
				return (long)value;
			else
				return Serialization.StringExtension.ToNullableInt64(value.ToString(null));
		}
		public static float? ToNullableSingle(this object value)
		{
			if (value == null)
				return null;

			if (value is float)
				return (float)value;
			else
				return Serialization.StringExtension.ToNullableSingle(value.ToString(null));
		}
		public static TimeSpan? ToNullableTimeSpan(this object value)
		{
			if (value == null)
				return null;

			if (value is TimeSpan)
				return (TimeSpan)value;
			else
				return Serialization.StringExtension.ToNullableTimeSpan(value.ToString(null));
		}
		/// <summary>
		/// Calls such as value.ToString(null) in this class bind here because object.ToString has
		/// no one-argument overload; null returns defaultValue and a string comes back unchanged.
		/// </summary>
		public static string ToString(this object value, string defaultValue)
		{
			if (value == null)
				return defaultValue;

			string textValue = value as string;
			if (textValue != null)
				return textValue;

			// Elements are rendered recursively with the same defaultValue and joined with commas,
			// so new object[] { 1, null, "a" } with default "-" gives "1,-,a", and an empty array
			// gives an empty string.
			var arrayValue = value as Array;
			if (arrayValue != null)
			{
				int index = 0;
				var builder = new System.Text.StringBuilder();
				foreach (var item in arrayValue)
				{
					if (index > 0)
						builder.Append(",");
					builder.Append(item.ToString(defaultValue));
					index++;
				}
				return builder.ToString();
			}
			else
				return value.ToString();
		}
	}
}
