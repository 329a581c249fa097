/*
 * Maps between bool and Visibility in either binding direction. Inverted swaps which mapping
 * Convert and ConvertBack use. Not flips the bool, and Collapsed picks Collapsed or Hidden as the
 * non-visible result.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Zendenia.UI.Wpf.Converters
{
	public class BooleanToVisibilityConverter : IValueConverter
	{
		#region Private Members

		private bool _Inverted;
		private bool _Not;
		/// <summary>
		/// Defaults to true, so false values become Collapsed unless Hidden is requested.
		/// </summary>
		private bool _Collapsed = true;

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

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// With Inverted set, the binding source holds a Visibility and the target holds a
			// bool.
			if (Inverted == false)
				return BoolToVisibility(value);
			else
				return VisibilityToBool(value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (Inverted == false)
				return VisibilityToBool(value);
			else
				return BoolToVisibility(value);
		}

		/// <summary>
		/// Input that is not a Visibility gives UnsetValue. Hidden and Collapsed both become false,
		/// or true when Not is set.
		/// </summary>
		private object VisibilityToBool(object value)
		{
			if ((value is Visibility) == false)
				return DependencyProperty.UnsetValue;
			var visibility = (Visibility)value;
			switch (visibility)
			{
				case Visibility.Hidden:
				case Visibility.Collapsed:
					return Not;
				default:
					return !Not;
			}
		}

		private object BoolToVisibility(object value)
		{
			bool boolValue;

			// A null value counts as not visible, and Not has no effect on it.
			if (value == null)
			{
				if (Collapsed == true)
					return System.Windows.Visibility.Collapsed;
				else
					return System.Windows.Visibility.Hidden;
			}
			if ((value is bool) == false)
				return DependencyProperty.UnsetValue;

			if (Collapsed == true)
			{
				// XOR with Not flips the input. For example, true with Not set gives false, which
				// becomes Collapsed.
				boolValue = (bool)value ^ Not;
				return boolValue ? Visibility.Visible : Visibility.Collapsed;
			}
			else
			{
				boolValue = (bool)value ^ Not;
				return boolValue ? Visibility.Visible : Visibility.Hidden;
			}
		}

		#endregion
	}
}
