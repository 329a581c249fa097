/*
 * Base for converters that show an element only when the bound value matches the converter
 * parameter. Convert and ConvertBack call ValueToVisibility or the subclass's VisibilityToValue,
 * and Inverted swaps the two. Not reverses the match result, and Collapsed chooses which
 * non-visible state is used.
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
	public abstract class ValueToVisibilityConverterBase : IValueConverter
	{
		#region Private Members

		private bool _Inverted;
		private bool _Not;
		/// <summary>
		/// Defaults to true, so a hidden element gives up its layout space unless Hidden is
		/// requested.
		/// </summary>
		private bool _Collapsed = true;

		#endregion
		#region Protected Members

		/// <summary>
		/// Subclasses turn a Visibility back into a source value.
		/// </summary>
		protected abstract object VisibilityToValue(object value, Type targetType, object parameter, CultureInfo culture);

		#endregion
		#region Public Members

		public bool Collapsed
		{
			get { return _Collapsed; }
			set { _Collapsed = value; }
		}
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
		/// With Inverted set, the source holds a Visibility and the target holds the typed value.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (Inverted == false)
				return ValueToVisibility(value, targetType, parameter, culture);
			else
				return VisibilityToValue(value, targetType, parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (Inverted == false)
				return VisibilityToValue(value, targetType, parameter, culture);
			else
				return ValueToVisibility(value, targetType, parameter, culture);
		}

		#endregion
		#region Private Members

		protected virtual Visibility ValueToVisibility(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The string forms of value and parameter are compared, ignoring case. A match gives
			// Visible, or the non-visible state when Not is set.
			if (value.ToString(string.Empty).Equals(parameter.ToString(string.Empty), true, System.StringComparison.OrdinalIgnoreCase))
			{
				if (Not == false)
					return Visibility.Visible;
				else
				{
					if (Collapsed == true)
						return Visibility.Collapsed;
					else
						return Visibility.Hidden;
				}
			}
			else
			{
				// For example, value "A" with parameter "B" and default settings gives Collapsed.
				// With Not set, it gives Visible.
				if (Not == false)
				{
					if (Collapsed == true)
						return Visibility.Collapsed;
					else
						return Visibility.Hidden;
				}
				else
					return Visibility.Visible;
			}
		}

		#endregion
	}
}
