/*
 * Compares a bound string with the converter parameter. It turns a checked state back into the
 * text "True" or "False".
 */
using System;
using System.Globalization;
using System.Windows;
using Zendenia.Serialization;
using MvvmCross.Platform.Wpf.Converters;
using Zendenia.UI.Converters;

namespace Zendenia.UI.Wpf.Converters
{
	public class StringToBooleanConverter : ValueToBooleanConverterBase
	{
		#region Protected Members

		protected override object BooleanToValue(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// With Not set, the output is reversed, so true becomes "False".
			if (Zendenia.Serialization.ObjectExtension.ToBoolean(value, false) == true)
				return Not == false ? "True" : "False";
			else
				return Not == false ? "False" : "True";
		}

		#endregion
	}
}
