/*
 * Turns a Visibility back into the name of its matching state, for bindings whose source is a
 * string.
 */
using System;
using System.Globalization;
using System.Windows;
using MvvmCross.Platform.Wpf.Converters;
using Zendenia.UI.Converters;

namespace Zendenia.UI.Wpf.Converters
{
	public class StringToVisibilityConverter : ValueToVisibilityConverterBase
	{
		#region Protected Members

		protected override object VisibilityToValue(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if ((value is Visibility) == false)
				return DependencyProperty.UnsetValue;
			Visibility visibility = (Visibility)value;
			switch (visibility)
			{
				// A non-visible input gives "Collapsed" or "Hidden", chosen by Collapsed. With Not
				// set, it gives "Visible" instead.
				case Visibility.Hidden:
				case Visibility.Collapsed:
					if (Not == false)
					{
						if (Collapsed == true)
							return "Collapsed";
						else
							return "Hidden";
					}
					else
						return "Visible";
				// A visible input gives "Visible". With Not set, it gives the non-visible name
				// instead.
				default:
					if (Not == false)
						return "Visible";
					else
					{
						if (Collapsed == true)
							return "Collapsed";
						else
							return "Hidden";
					}
			}
		}

		#endregion
	}
}
