using System;
using Zendenia.Serialization;

namespace Zendenia.Business
{
	/// <summary>
	/// Provides the rules that entity setters and Validate methods pass their values through
	/// before they are stored.
	/// </summary>
	public static class ValidationManager
	{
		#region String

		public static string GetValidString(string value)
		{
			return GetValidString(value, false, null);
		}
		public static string GetValidString(string value, bool allowNull)
		{
			return GetValidString(value, allowNull, null);
		}
		/// <summary>
		/// Trims the value and cuts it to maxLength characters. A null or blank value becomes an
		/// empty string, or null when allowNull is set, so without allowNull the result is never
		/// null.
		/// </summary>
		public static string GetValidString(string value, bool allowNull, int? maxLength)
		{
			value = value?.Trim();
			if (string.IsNullOrEmpty(value))
				return allowNull ? null : string.Empty;
			if (maxLength.HasValue && maxLength.Value >= 0 && value.Length > maxLength.Value)
				value = value.Substring(0, maxLength.Value);
			return value;
		}
		/// <summary>
		/// The object overloads serve the field loaders that carry values as object; the value is
		/// taken as its invariant text.
		/// </summary>
		public static object GetValidString(object value)
		{
			return GetValidString(value, false, null);
		}
		public static object GetValidString(object value, bool allowNull)
		{
			return GetValidString(value, allowNull, null);
		}
		public static object GetValidString(object value, bool allowNull, int? maxLength)
		{
			return GetValidString(value.ToString(null), allowNull, maxLength);
		}

		#endregion

		#region Int32 / Int64

		public static int GetValidInt32(int value)
		{
			return GetValidInt32(value, null, null);
		}
		/// <summary>
		/// A value outside the given bounds is set to the nearest bound; a null bound is no limit.
		/// </summary>
		public static int GetValidInt32(int value, int? minValue, int? maxValue)
		{
			if (minValue.HasValue && value < minValue.Value)
				value = minValue.Value;
			if (maxValue.HasValue && value > maxValue.Value)
				value = maxValue.Value;
			return value;
		}
		public static int? GetValidInt32(int? value)
		{
			return GetValidInt32(value, null, null);
		}
		public static int? GetValidInt32(int? value, int? minValue)
		{
			return GetValidInt32(value, minValue, null);
		}
		/// <summary>
		/// Null stays null.
		/// </summary>
		public static int? GetValidInt32(int? value, int? minValue, int? maxValue)
		{
			if (!value.HasValue)
				return null;
			return GetValidInt32(value.Value, minValue, maxValue);
		}
		public static object GetValidInt32(object value)
		{
			return GetValidInt32(value, null, null);
		}
		public static object GetValidInt32(object value, int? minValue)
		{
			return GetValidInt32(value, minValue, null);
		}
		/// <summary>
		/// The value is converted to a boxed int, so callers can unbox it as int or int?; a value
		/// that is no number gives null.
		/// </summary>
		public static object GetValidInt32(object value, int? minValue, int? maxValue)
		{
			return GetValidInt32(value.ToNullableInt32(), minValue, maxValue);
		}

		public static long GetValidInt64(long value)
		{
			return GetValidInt64(value, null, null);
		}
		/// <summary>
		/// A value outside the given bounds is set to the nearest bound; a null bound is no limit.
		/// </summary>
		public static long GetValidInt64(long value, long? minValue, long? maxValue)
		{
			if (minValue.HasValue && value < minValue.Value)
				value = minValue.Value;
			if (maxValue.HasValue && value > maxValue.Value)
				value = maxValue.Value;
			return value;
		}
		public static long? GetValidInt64(long? value)
		{
			return GetValidInt64(value, null, null);
		}
		public static long? GetValidInt64(long? value, long? minValue, long? maxValue)
		{
			if (!value.HasValue)
				return null;
			return GetValidInt64(value.Value, minValue, maxValue);
		}
		public static object GetValidInt64(object value)
		{
			return GetValidInt64(value, null, null);
		}
		public static object GetValidInt64(object value, long? minValue, long? maxValue)
		{
			return GetValidInt64(value.ToNullableInt64(), minValue, maxValue);
		}

		#endregion

		#region DateTime

		/// <summary>
		/// Gives the value as local time, the form in which stored UTC values are shown.
		/// </summary>
		public static DateTime GetValidDateTime(DateTime value)
		{
			return GetValidDateTime(value, DateTimeKind.Local);
		}
		public static DateTime? GetValidDateTime(DateTime? value)
		{
			return GetValidDateTime(value, DateTimeKind.Local);
		}
		/// <summary>
		/// Converts the value to the given kind. A value of unspecified kind is not converted, only
		/// marked with the kind, and the kind Unspecified drops the value's kind.
		/// </summary>
		public static DateTime GetValidDateTime(DateTime value, DateTimeKind kind)
		{
			if (value.Kind == DateTimeKind.Unspecified || kind == DateTimeKind.Unspecified)
				return DateTime.SpecifyKind(value, kind);
			if (kind == DateTimeKind.Utc)
				return value.ToUniversalTime();
			return value.ToLocalTime();
		}
		public static DateTime? GetValidDateTime(DateTime? value, DateTimeKind kind)
		{
			if (!value.HasValue)
				return null;
			return GetValidDateTime(value.Value, kind);
		}
		/// <summary>
		/// Gives the value as UTC. A value of unspecified kind is first read as unspecifiedKind, so
		/// with Utc it is kept as it is and with Local it is converted.
		/// </summary>
		public static DateTime GetValidUniversalDateTime(DateTime value, DateTimeKind unspecifiedKind)
		{
			if (value.Kind == DateTimeKind.Unspecified)
				value = DateTime.SpecifyKind(value, unspecifiedKind == DateTimeKind.Unspecified ? DateTimeKind.Utc : unspecifiedKind);
			return value.ToUniversalTime();
		}
		public static DateTime? GetValidUniversalDateTime(DateTime? value, DateTimeKind unspecifiedKind)
		{
			if (!value.HasValue)
				return null;
			return GetValidUniversalDateTime(value.Value, unspecifiedKind);
		}
		/// <summary>
		/// Marks the value with the kind without converting it, as for values read from a store
		/// that keeps no kind.
		/// </summary>
		public static DateTime GetDateTimeWithSpecifiedKind(DateTime value, DateTimeKind kind)
		{
			return DateTime.SpecifyKind(value, kind);
		}

		#endregion
	}
}
