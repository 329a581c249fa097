/*
 * Turns the equality of two bound values into a bool for multi-bindings. This conversion works in
 * one direction only.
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
	public class MultiStringToBooleanConverter : System.Windows.Data.IMultiValueConverter
	{
		#region Private Members

		private bool _Not;

		#endregion
		#region Public Members

		public bool Not
		{
			get { return _Not; }
			set { _Not = value; }
		}

		#endregion
		#region MultiValueConverterBase

		public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
		{
			return StringToBoolean(values);
		}

		public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
		#region Private Members

		private bool StringToBoolean(object[] values)
		{
			// Anything other than exactly two values gives false, whatever Not is set to.
			if (values == null)
				return false;
			if (values.Length != 2)
				return false;
			// The two values' string forms are compared without regard to case. A match gives
			// true, and Not reverses the result.
			if (values[0].ToString(string.Empty).Equals(values[1].ToString(string.Empty), true, System.StringComparison.OrdinalIgnoreCase))
			{
				if (Not == false)
					return true;
				else
					return false;
			}
			else
			{
				if (Not == false)
					return false;
				else
					return true;
			}
		}

		#endregion
	}
}
