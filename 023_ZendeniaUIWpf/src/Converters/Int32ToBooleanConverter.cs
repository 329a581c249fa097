/*
 * Compares a bound integer with the converter parameter. It turns a true state back into the
 * parameter as a nullable Int32.
 */
using System;
using System.Globalization;

namespace Zendenia.UI.Wpf.Converters
{
	public class Int32ToBooleanConverter : ValueToBooleanConverterBase
	{
		#region Protected Members

		protected override object BooleanToValue(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (Zendenia.Serialization.ObjectExtension.ToBoolean(value, false) == true)
			{
				// For example, with parameter "3", true gives 3 and false gives null. Not swaps
				// the two results.
				return Not == false ? Zendenia.Serialization.ObjectExtension.ToNullableInt32(parameter) : null;
			}
			else
			{
				return Not == false ? null : Zendenia.Serialization.ObjectExtension.ToNullableInt32(parameter);
			}
		}

		#endregion
	}
}
