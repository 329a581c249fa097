/*
 * Compares a bound enum with the enum name given as the converter parameter. This class supplies
 * the reverse step: it turns a checked state back into that enum value, or into null.
 */
using System;
using System.Globalization;

namespace Zendenia.UI.Wpf.Converters
{
	public class EnumToBooleanConverter : ValueToBooleanConverterBase
	{
		#region Protected Members

		/// <summary>
		/// When true and Not is unset, the parsed parameter is returned. When false, null is
		/// returned. Not swaps the two results.
		/// </summary>
		protected override object BooleanToValue(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (Zendenia.Serialization.ObjectExtension.ToBoolean(value, false) == true)
			{
				return Not == false ? GetValue(targetType, parameter) : null;
			}
			else
			{
				return Not == false ? null : GetValue(targetType, parameter);
			}
		}

		#endregion
		#region Private Members

		private object GetValue(Type targetType, object parameter)
		{
			// A non-nullable enum target is parsed directly, so an empty parameter makes
			// Enum.Parse throw.
			if (IsNullableType(targetType) == false)
				return System.Enum.Parse(targetType, Zendenia.Serialization.ObjectExtension.ToString(parameter, string.Empty));

			// A nullable target with a blank parameter gives null. Otherwise the name is parsed
			// against the underlying enum type.
			if (string.IsNullOrWhiteSpace(Zendenia.Serialization.ObjectExtension.ToString(parameter, string.Empty)) == false)
			{
				targetType = targetType.GenericTypeArguments[0];
				return System.Enum.Parse(targetType, Zendenia.Serialization.ObjectExtension.ToString(parameter, string.Empty));
			}

			return null;
		}

		private bool IsNullableType(Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
		}

		#endregion
	}
}
