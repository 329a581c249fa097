/*
 * Binding value converter that flips a boolean; it goes through the generic MvvmCross converter
 * base, so the override receives and returns bool directly.
 */
using System;
using System.Globalization;

namespace Zendenia.UI.Converters
{
	/// <summary>
	/// Represents a converter for inverse boolean values.
	/// </summary>
	/// <remarks>
	/// The InverseBooleanConverter class is a converter for inverse boolean values.
	/// </remarks>
	public class InverseBooleanConverter : MvvmCross.Platform.Converters.MvxValueConverter<bool, bool>
	{
		/// <summary>
		/// Converts from primitive to native platform type.
		/// </summary>
		/// <param name="value">Primitive value.</param>
		/// <param name="targetType">The native target type.</param>
		/// <param name="parameter">Parameter.</param>
		/// <param name="culture">Culture.</param>
		/// <returns>The native value of T.</returns>
		/// <remarks>
		/// The Convert method converts from primitive to native platform type.
		/// </remarks>
		protected override bool Convert(bool value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only the forward direction is overridden here: true becomes false and false becomes
			// true.
			return !value;
		}
	}
}
