/*
 * Formats the bound value, using the converter parameter as a composite format string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Zendenia.Serialization;
using MvvmCross.Platform.Wpf.Converters;
using Zendenia.UI.Converters;

namespace Zendenia.UI.Wpf.Converters
{
	public class StringFormatConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Uses the current culture rather than the binding's culture. For example, parameter
			// "{0:N2}" with the value 3.5 gives "3.50" under en-US.
			return string.Format(CultureInfo.CurrentCulture, (string)parameter, value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
