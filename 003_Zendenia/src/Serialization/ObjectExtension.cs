/*
 * Turns loosely typed values into typed ones. Each ToNullableX returns null for null and unboxes a
 * value already of the target type. Any other value is rendered as text with ToString(object,
 * string) and handed to the string extension of the same name, which does the parsing. ToInt32,
 * ToBoolean and ToEnum put a default on top of the nullable forms.
 */
using System;

namespace Zendenia.Serialization
{
	public static class ObjectExtension
	{
		/// <summary>
		/// Returns defaultValue when value is null or cannot be converted.
		/// </summary>
		public static int ToInt32(this object value, int defaultValue)
		{
			// ToNullableInt32 does the null check, so null gives defaultValue and a boxed 7 gives
			// 7.
			int? nullValue = value.ToNullableInt32();
			if (!nullValue.HasValue)
				return defaultValue;

			return nullValue.Value;
		}
		/// <summary>
		/// Returns defaultValue when value is null or cannot be converted.
		/// </summary>
		public static bool ToBoolean(this object value, bool defaultValue)
		{
			bool? nullValue = value.ToNullableBoolean();
			if (!nullValue.HasValue)
				return defaultValue;

			return nullValue.Value;
		}
		/// <summary>
		/// Returns defaultValue when value is null or names no member of T.
		/// </summary>
		public static T ToEnum<T>(this object value, T defaultValue)
			where T : struct
		{
			if (value is T)
				return (T)value;
			// ToString(null) yields null for a null value, so a null is passed on as null text. A
			// boxed number is rendered rather than cast, so 2 becomes "2".
			return value.ToString(null).ToEnum(defaultValue);
		}
		public static bool? ToNullableBoolean(this object value)
		{
			if (value == null)
				return null;

			// Only a boxed bool is unboxed; a boxed int 1 takes the text route as "1".
			if (value is bool)
				return (bool)value;
			else
				return value.ToString(null).ToNullableBoolean();
		}
		public static char? ToNullableChar(this object value)
		{
			if (value == null)
				return null;

			if (value is char)
				return (char)value;
			else
				return value.ToString(null).ToNullableChar();
		}
		public static DateTime? ToNullableDateTime(this object value)
		{
			if (value == null)
				return null;

			if (value is DateTime)
				return (DateTime)value;
			else
				return value.ToString(null).ToNullableDateTime();
		}
		public static DateTimeOffset? ToNullableDateTimeOffset(this object value)
		{
			if (value == null)
				return null;

			if (value is DateTimeOffset)
				return (DateTimeOffset)value;
			else
				return value.ToString(null).ToNullableDateTimeOffset();
		}
		public static decimal? ToNullableDecimal(this object value)
		{
			if (value == null)
				return null;

			if (value is decimal)
				return (decimal)value;
			else
				return value.ToString(null).ToNullableDecimal();
		}
		public static double? ToNullableDouble(this object value)
		{
			if (value == null)
				return null;

			if (value is double)
				return (double)value;
			else
				return value.ToString(null).ToNullableDouble();
		}
		public static byte? ToNullableByte(this object value)
		{
			if (value == null)
				return null;

			// A boxed int 5 is not a byte, so it is rendered as "5" and parsed from text.
			if (value is byte)
				return (byte)value;
			else
				return value.ToString(null).ToNullableByte();
		}
		public static Guid? ToNullableGuid(this object value)
		{
			if (value == null)
				return null;

			if (value is Guid)
				return (Guid)value;
			else
				return value.ToString(null).ToNullableGuid();
		}
		public static short? ToNullableInt16(this object value)
		{
			if (value == null)
				return null;

			if (value is short)
				return (short)value;
			else
				return value.ToString(null).ToNullableInt16();
		}
		/// <summary>
		/// Two boxed types are taken directly here: an int is unboxed and a long is narrowed. A
		/// short or a double still takes the text route.
		/// </summary>
		public static int? ToNullableInt32(this object value)
		{
			if (value == null)
				return null;

			// A long outside the Int32 range makes Convert.ToInt32 throw OverflowException instead
			// of returning null.
			if (value is int || value is long)
				return Convert.ToInt32(value);
			else
				return value.ToString(null).ToNullableInt32();
		}
		public static long? ToNullableInt64(this object value)
		{
			if (value == null)
				return null;

			// Only a long is unboxed; a boxed int is widened by way of its text, so 5 becomes "5".
			if (value is long)
				return (long)value;
			else
				return value.ToString(null).ToNullableInt64();
		}
		public static float? ToNullableSingle(this object value)
		{
			if (value == null)
				return null;

			if (value is float)
				return (float)value;
			else
				return value.ToString(null).ToNullableSingle();
		}
		public static TimeSpan? ToNullableTimeSpan(this object value)
		{
			if (value == null)
				return null;

			if (value is TimeSpan)
				return (TimeSpan)value;
			else
				return value.ToString(null).ToNullableTimeSpan();
		}
		/// <summary>
		/// Null yields defaultValue. Arrays are joined with commas, each element converted the same
		/// way, so {1, null} with "?" gives "1,?".
		/// </summary>
		public static string ToString(this object value, string defaultValue)
		{
			if (value == null)
				return defaultValue;

			// A string is returned unchanged, so an empty string stays empty rather than turning
			// into defaultValue.
			string textValue = value as string;
			if (textValue != null)
				return textValue;

			var arrayValue = value as Array;
			if (arrayValue != null)
			{
				int index = 0;
				var builder = new System.Text.StringBuilder();
				foreach (var item in arrayValue)
				{
					if (index > 0)
						builder.Append(",");
					// The recursive call flattens nested arrays into the same list, so {1, {2, 3}}
					// gives "1,2,3".
					builder.Append(item.ToString(defaultValue));
					index++;
				}
				// An empty array gives an empty string. Any other value falls to
				// object.ToString(), which formats numbers and dates with the current culture, so
				// a double 1.5 may come out as "1,5".
				return builder.ToString();
			}
			else
				return value.ToString();
		}
	}
}
