/*
 * Base for converters that show whether a bound value equals the converter parameter as a bool.
 * Convert and ConvertBack send work to ValueToBoolean or to the subclass's BooleanToValue, and
 * Inverted swaps which method each one calls. Not reverses the result on both paths.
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
	public abstract class ValueToBooleanConverterBase : IValueConverter
	{
		#region Private Members

		private bool _Inverted;
		private bool _Not;

		#endregion
		#region Protected Members

		/// <summary>
		/// Subclasses turn a bool back into the value the parameter stands for.
		/// </summary>
		protected abstract object BooleanToValue(object value, Type targetType, object parameter, CultureInfo culture);

		#endregion
		#region Public Members

		public bool Inverted
		{
			get { return _Inverted; }
			set { _Inverted = value; }
		}
		public bool Not
		{
			get { return _Not; }
			set { _Not = value; }
		}

		#endregion
		#region IValueConverter Members

		/// <summary>
		/// Inverted suits a binding where the source is the bool and the target is the typed value.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (Inverted == false)
				return ValueToBoolean(value, targetType, parameter, culture);
			else
				return BooleanToValue(value, targetType, parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (Inverted == false)
				return BooleanToValue(value, targetType, parameter, culture);
			else
				return ValueToBoolean(value, targetType, parameter, culture);
		}

		#endregion
		#region Private Members

		protected virtual bool ValueToBoolean(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Both sides are compared as strings, ignoring case. For example, value "Red" with
			// parameter "red" gives true, or false when Not is set.
			if (value.ToString(string.Empty).Equals(parameter.ToString(string.Empty), true, System.StringComparison.OrdinalIgnoreCase))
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
