/*
 * Binding value converter that turns any object into a boolean by testing it against null, which
 * lets a binding depend on whether a value is present at all.
 */
using System;
using System.Globalization;

namespace Zendenia.UI.Converters
{
	/// <summary>
	/// Represents a converter for objects to boolean values.
	/// </summary>
	/// <remarks>
	/// The ObjectBooleanConverter class is a converter for objects to boolean values.
	/// </remarks>
	public class ObjectBooleanConverter : MvvmCross.Platform.Converters.MvxValueConverter
	{
		/// <summary>
		/// Converts from primitive to native platform type.
		/// </summary>
		/// <param name="value">Primitive value.</param>
		/// <param name="targetType">The native target type.</param>
		/// <param name="parameter">Parameter.</param>
		/// <param name="culture">Culture.</param>
		/// <returns>The native value.</returns>
		/// <remarks>
		/// The Convert method converts from primitive to native platform type.
		/// </remarks>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only the reference is checked, so a boxed false, a zero or an empty string still
			// converts to true; targetType, parameter and culture are ignored.
			if (value != null)
				return true;
			else
				return false;
		}
	}
}
