using System;
using System.Globalization;

namespace Zendenia.Serialization
{
	/// <summary>
	/// Contains extension methods for the String class.
	/// </summary>
	public static class StringExtension
	{
		/// <summary>
		/// Appends a single string to this string.
		/// </summary>
		/// <param name="value">The string to append to.</param>
		/// <param name="text">The string to append.</param>
		/// <param name="separator">The separator to be used between the strings.</param>
		/// <returns>A string with the appended value.</returns>
		public static string Append(this string value, string text, string separator)
		{
			// A null, empty or whitespace-only text leaves the original value unchanged, so
			// joining a blank item never adds a dangling separator.
			if (!string.IsNullOrWhiteSpace(text))
			{
				// When the original value is blank the text is returned alone, so "".Append("a",
				// ",") gives "a" rather than ",a".
				if (!string.IsNullOrWhiteSpace(value))
				{
					// A null separator joins the two strings directly, as an empty separator
					// would.
					if (separator != null)
						return value + separator + text;
					else
						return value + text;
				}
				else
					return text;
			}
			else
				return value;
		}

		/// <summary>
		/// Determines whether a string occurs within this string.
		/// </summary>
		/// <param name="value">The string to search in.</param>
		/// <param name="text">The string to seek.</param>
		/// <param name="comparison">One of the enumeration values that specifies the rules to use in the comparison.</param>
		/// <returns>True if the text occurs within the value; otherwise, false.</returns>
		public static bool Contains(this string value, string text, StringComparison comparison)
		{
			return value.IndexOf(text, comparison) >= 0;
		}

		/// <summary>
		/// Determines whether two strings are equal.
		/// </summary>
		/// <param name="value">The first string to compare.</param>
		/// <param name="text">The second string to compare.</param>
		/// <param name="nullEqualsEmpty">True to treat a null string as an empty one.</param>
		/// <param name="comparison">One of the enumeration values that specifies the rules to use in the comparison.</param>
		/// <returns>True if the strings are equal; otherwise, false.</returns>
		public static bool Equals(this string value, string text, bool nullEqualsEmpty, StringComparison comparison)
		{
			if (nullEqualsEmpty)
				return string.Equals(value ?? string.Empty, text ?? string.Empty, comparison);
			return string.Equals(value, text, comparison);
		}

		/// <summary>
		/// Splits a string into substrings that are based on the specified string.
		/// </summary>
		/// <param name="value">The string to be split.</param>
		/// <param name="separator">The string that delimits the substrings in this instance.</param>
		/// <returns>An array whose elements contain the substrings from this instance that are delimited by the separator.</returns>
		public static string[] Split(this string value, string separator)
		{
			// Calls the three-argument overload, so it shares the null result for blank input.
			return value.Split(separator, StringSplitOptions.None);
		}

		/// <summary>
		/// Splits a string into substrings that are based on the specified string.
		/// </summary>
		/// <param name="value">The string to be split.</param>
		/// <param name="separator">The string that delimits the substrings in this instance.</param>
		/// <param name="options">
		/// <see cref="StringSplitOptions.RemoveEmptyEntries"/> to omit empty array elements from the array returned
		/// or <see cref="StringSplitOptions.None"/> to include empty array elements in the array returned.
		/// </param>
		/// <returns>An array whose elements contain the substrings from this instance that are delimited by the separator.</returns>
		public static string[] Split(this string value, string separator, StringSplitOptions options)
		{
			// Blank input gives null, not an empty array, so callers must check for null before
			// iterating.
			if (string.IsNullOrWhiteSpace(value))
				return null;
			else
				return value.Split(new string[] { separator }, options);
		}

		/// <summary>
		/// Converts the string value to a enumeration value using the specified type.
		/// </summary>
		/// <typeparam name="T">The enumeration type to return.</typeparam>
		/// <param name="value">The string representation may be the name or value of one or more enumeration constants.</param>
		/// <param name="defaultValue">The default value to return if the string value is null or cannot be parsed.</param>
		/// <returns>The enumeration value of type T if the operation succeeded or the default value otherwise.</returns>
		public static T ToEnum<T>(this string value, T defaultValue)
			where T : struct
		{
			// Blank or unparsable text gives the default; name matching ignores case.
			var result = value.ToNullableEnum<T>();
			if (result == null)
				return defaultValue;
			else
				return result.Value;
		}

		/// <summary>
		/// Converts the string value to a Boolean value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="defaultValue">The default value to return if the string value is null or cannot be parsed.</param>
		/// <returns>The Boolean value if the operation succeeded or the default value otherwise.</returns>
		/// <remarks>
		/// Besides true and false, the values 1, y, yes and 0, n, no are recognized, ignoring case.
		/// </remarks>
		public static bool ToBoolean(this string value, bool defaultValue)
		{
			// The default is used only when the text is none of the recognized true or false
			// forms.
			var result = value.ToNullableBoolean();
			if (result == null)
				return defaultValue;
			else
				return result.Value;
		}

		/// <summary>
		/// Converts the string value to a signed int value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="defaultValue">The default value to return if the string value is null or cannot be parsed.</param>
		/// <returns>The int value if the operation succeeded or the default value otherwise.</returns>
		public static int ToInt32(this string value, int defaultValue)
		{
			var result = value.ToNullableInt32();
			if (result == null)
				return defaultValue;
			else
				return result.Value;
		}

		/// <summary>
		/// Converts the string value to a enumeration value using the specified type.
		/// </summary>
		/// <typeparam name="T">The enumeration type to return.</typeparam>
		/// <param name="value">The string representation may be the name or value of one or more enumeration constants.</param>
		/// <returns>The enumeration value of type T if the operation succeeded or a null otherwise.</returns>
		public static T? ToNullableEnum<T>(this string value)
			where T : struct
		{
			// Enum.TryParse also accepts numeric text, including numbers that match no defined
			// constant, so a successful parse does not prove the value is a declared member.
			if (string.IsNullOrWhiteSpace(value))
				return null;

			T result;
			// The second argument makes name matching ignore case, so "Red" and "red" give the
			// same constant.
			var success = Enum.TryParse<T>(value, true, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a Boolean value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The Boolean value if the operation succeeded or a null otherwise.</returns>
		/// <remarks>
		/// Besides true and false, the values 1, y, yes and 0, n, no are recognized, ignoring case.
		/// </remarks>
		public static bool? ToNullableBoolean(this string value)
		{
			// Whitespace-only text counts as missing and gives null, not false.
			if (string.IsNullOrWhiteSpace(value))
				return null;

			bool result;
			// bool.TryParse accepts "true" and "false" in any case, with surrounding whitespace;
			// the checks below add the short forms, which must match exactly with no surrounding
			// whitespace.
			var success = bool.TryParse(value, out result);
			if (success)
				return result;
			else if (value == "0" || value.Equals("false", StringComparison.OrdinalIgnoreCase) || value.Equals("n", StringComparison.OrdinalIgnoreCase) || value.Equals("no", StringComparison.OrdinalIgnoreCase))
				return false;
			else if (value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("y", StringComparison.OrdinalIgnoreCase) || value.Equals("yes", StringComparison.OrdinalIgnoreCase))
				return true;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a character value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The character value if the operation succeeded or a null otherwise.</returns>
		public static char? ToNullableChar(this string value)
		{
			// A whitespace-only single character such as " " gives null here, not a space
			// character.
			if (string.IsNullOrWhiteSpace(value))
				return null;

			char result;
			var success = char.TryParse(value, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a DateTime value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The DateTime value if the operation succeeded or a null otherwise.</returns>
		public static DateTime? ToNullableDateTime(this string value)
		{
			DateTime result;

			// Current culture is tried first, so text that is valid in both cultures, such as
			// "01/02/2020", follows local day and month order.
			var success = DateTime.TryParse(value, out result);
			if (success)
				return result;

			// Invariant culture is the fallback, for text written in a culture-neutral format that
			// the local culture rejects.
			success = DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a DateTimeOffset value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The DateTimeOffset value if the operation succeeded or a null otherwise.</returns>
		public static DateTimeOffset? ToNullableDateTimeOffset(this string value)
		{
			DateTimeOffset result;

			// Same order as for DateTime: current culture first, invariant culture second.
			var success = DateTimeOffset.TryParse(value, out result);
			if (success)
				return result;

			success = DateTimeOffset.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a Decimal value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The Decimal value if the operation succeeded or a null otherwise.</returns>
		public static decimal? ToNullableDecimal(this string value)
		{
			decimal result;

			// Current culture first, so "1,5" reads as 1.5 where a comma is the decimal separator.
			var success = decimal.TryParse(value, out result);
			if (success)
				return result;

			// NumberStyles.Any also allows currency symbols, thousands separators, parentheses for
			// negatives and exponents.
			success = decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a Double value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The Double value if the operation succeeded or a null otherwise.</returns>
		public static double? ToNullableDouble(this string value)
		{
			double result;

			// Current culture first; the invariant fallback below uses NumberStyles.Any, as for
			// decimal.
			var success = double.TryParse(value, out result);
			if (success)
				return result;

			success = double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to an unsigned byte value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The unsigned byte value if the operation succeeded or a null otherwise.</returns>
		public static byte? ToNullableByte(this string value)
		{
			byte result;
			// Current culture only, with no invariant fallback; values outside 0 to 255 give null.
			var success = byte.TryParse(value, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a signed short value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The short value if the operation succeeded or a null otherwise.</returns>
		public static short? ToNullableInt16(this string value)
		{
			short result;
			// Current culture only; values outside -32768 to 32767 give null.
			var success = short.TryParse(value, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a signed int value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The int value if the operation succeeded or a null otherwise.</returns>
		public static int? ToNullableInt32(this string value)
		{
			int result;

			// The current culture is tried first with default integer rules.
			var success = int.TryParse(value, out result);
			if (success)
				return result;

			// NumberStyles.Any admits a decimal point, so "1.0" parses as 1; a fractional value
			// such as "1.5" still fails.
			success = int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a signed long value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The long value if the operation succeeded or a null otherwise.</returns>
		public static long? ToNullableInt64(this string value)
		{
			long result;
			// Current culture only, with no invariant fallback, unlike the Int32 version.
			var success = long.TryParse(value, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Converts the string value to a single-precision floating-point number value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The single-precision floating-point number value if the operation succeeded or a null otherwise.</returns>
		public static float? ToNullableSingle(this string value)
		{
			float result;
			// Current culture first, then the invariant culture with NumberStyles.Any.
			var success = float.TryParse(value, out result);
			if (success)
				return result;
			else
			{
				success = float.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out result);
				if (success)
					return result;
				else
					return null;
			}
		}

		/// <summary>
		/// Converts the string value to and time interval value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The time interval value if the operation succeeded or a null otherwise.</returns>
		public static TimeSpan? ToNullableTimeSpan(this string value)
		{
			TimeSpan result;

			// Current culture first, then the invariant culture.
			var success = TimeSpan.TryParse(value, out result);
			if (success)
				return result;

			success = TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out result);
			if (success)
				return result;
			else
				return null;
		}

		/// <summary>
		/// Removes all leading occurrences of a string.
		/// </summary>
		/// <param name="value">The string to trim.</param>
		/// <param name="trimValue">The string to remove.</param>
		/// <param name="comparison">One of the enumeration values that specifies the rules to use in the comparison.</param>
		/// <returns>The string that remains after all occurrences of trimValue are removed from the start.</returns>
		public static string TrimStart(this string value, string trimValue, StringComparison comparison)
		{
			// An empty trimValue would match forever, so it leaves the value unchanged.
			if (value == null || string.IsNullOrEmpty(trimValue))
				return value;
			while (value.StartsWith(trimValue, comparison))
				value = value.Substring(trimValue.Length);
			return value;
		}

		/// <summary>
		/// Removes all trailing occurrences of a string.
		/// </summary>
		/// <param name="value">The string to trim.</param>
		/// <param name="trimValue">The string to remove.</param>
		/// <param name="comparison">One of the enumeration values that specifies the rules to use in the comparison.</param>
		/// <returns>The string that remains after all occurrences of trimValue are removed from the end.</returns>
		public static string TrimEnd(this string value, string trimValue, StringComparison comparison)
		{
			if (value == null || string.IsNullOrEmpty(trimValue))
				return value;
			while (value.EndsWith(trimValue, comparison))
				value = value.Substring(0, value.Length - trimValue.Length);
			return value;
		}

		/// <summary>
		/// Removes all leading and trailing occurrences of a string.
		/// </summary>
		/// <param name="value">The string to trim.</param>
		/// <param name="trimValue">The string to remove.</param>
		/// <param name="comparison">One of the enumeration values that specifies the rules to use in the comparison.</param>
		/// <returns>The string that remains after all occurrences of trimValue are removed from the start and the end.</returns>
		public static string Trim(this string value, string trimValue, StringComparison comparison)
		{
			return value.TrimStart(trimValue, comparison).TrimEnd(trimValue, comparison);
		}

		/// <summary>
		/// Converts the string value to a DateTime value using the specified format provider.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="provider">An object that supplies culture-specific formatting information.</param>
		/// <param name="styles">A bitwise combination of enumeration values that indicates the permitted format.</param>
		/// <returns>The DateTime value if the operation succeeded or a null otherwise.</returns>
		public static DateTime? ToNullableDateTime(this string value, IFormatProvider provider, DateTimeStyles styles)
		{
			DateTime result;
			if (DateTime.TryParse(value, provider, styles, out result))
				return result;
			return null;
		}

		/// <summary>
		/// Converts the string value to a DateTimeOffset value using the specified format provider.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="provider">An object that supplies culture-specific formatting information.</param>
		/// <param name="styles">A bitwise combination of enumeration values that indicates the permitted format.</param>
		/// <returns>The DateTimeOffset value if the operation succeeded or a null otherwise.</returns>
		public static DateTimeOffset? ToNullableDateTimeOffset(this string value, IFormatProvider provider, DateTimeStyles styles)
		{
			DateTimeOffset result;
			if (DateTimeOffset.TryParse(value, provider, styles, out result))
				return result;
			return null;
		}

		/// <summary>
		/// Converts the string value to a time interval value using the specified format provider.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="provider">An object that supplies culture-specific formatting information.</param>
		/// <returns>The time interval value if the operation succeeded or a null otherwise.</returns>
		public static TimeSpan? ToNullableTimeSpan(this string value, IFormatProvider provider)
		{
			TimeSpan result;
			if (TimeSpan.TryParse(value, provider, out result))
				return result;
			return null;
		}

		/// <summary>
		/// Converts the string value to a Guid value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The Guid value if the operation succeeded or a null otherwise.</returns>
		public static Guid? ToNullableGuid(this string value)
		{
			Guid result;
			if (Guid.TryParse(value, out result))
				return result;
			return null;
		}
	}
}
