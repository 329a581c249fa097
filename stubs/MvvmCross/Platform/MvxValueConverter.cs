// Stand-in for MvvmCross, written from its callers in this repository: the platform-neutral value converters.
using System;
using System.Globalization;

namespace MvvmCross.Platform.Converters
{
	/// <summary>
	/// Converts a value between a view model and a view; a platform wrapper hands it to the binding.
	/// </summary>
	public interface IMvxValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}

	/// <summary>
	/// Converter base; a direction that the derived class does not override is not supported.
	/// </summary>
	public abstract class MvxValueConverter : IMvxValueConverter
	{
		public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Typed converter base: casts the value and hands it to the typed Convert or ConvertBack.
	/// </summary>
	public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
	{
		#region IMvxValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return this.Convert((TFrom)value, targetType, parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return this.ConvertBack((TTo)value, targetType, parameter, culture);
		}

		#endregion
		#region Protected Members

		protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
