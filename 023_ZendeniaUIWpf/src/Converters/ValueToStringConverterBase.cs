/*
 * Base for converters between a value and display text. ValueToString formats the value,
 * subclasses parse text back through StringToValue, and Inverted swaps which method Convert and
 * ConvertBack call.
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
	public abstract class ValueToStringConverterBase : System.Windows.Data.IValueConverter
	{
		#region Private Members

		private bool _Inverted;

		#endregion
		#region Protected Members

		/// <summary>
		/// Subclasses turn text back into a value of the target type.
		/// </summary>
		protected abstract object StringToValue(object value, System.Type targetType, object parameter, CultureInfo culture);

		#endregion
		#region Public Members

		public bool Inverted
		{
			get { return _Inverted; }
			set { _Inverted = value; }
		}

		#endregion
		#region IValueConverter Members

		/// <summary>
		/// Without Inverted, Convert formats the value and ConvertBack parses it back.
		/// </summary>
		public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			if (Inverted == false)
				return ValueToString(value, targetType, parameter, culture);
			else
				return StringToValue(value, targetType, parameter, culture);
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			if (Inverted == false)
				return StringToValue(value, targetType, parameter, culture);
			else
				return ValueToString(value, targetType, parameter, culture);
		}

		#endregion
		#region Private Members

		protected virtual string ValueToString(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			// A non-blank parameter is used as a composite format with the binding's culture. For
			// example, "{0:C}" with 5 gives currency text.
			var format = parameter.ToString(null);
			if (string.IsNullOrWhiteSpace(format) == false)
				return string.Format(culture, format, value);
			else
				return value.ToString(null);
		}

		#endregion
	}
}
