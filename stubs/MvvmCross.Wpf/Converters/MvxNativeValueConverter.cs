// Stand-in for MvvmCross, written from its callers in this repository: the WPF wrapper of a platform-neutral converter.
using System;
using System.Globalization;
using System.Windows.Data;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Platform.Wpf.Converters
{
	/// <summary>
	/// Lets a WPF binding use the platform-neutral converter TConverter.
	/// </summary>
	public class MvxNativeValueConverter<TConverter> : IValueConverter where TConverter : IMvxValueConverter, new()
	{
		private readonly TConverter _Wrapped = new TConverter();

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return this._Wrapped.Convert(value, targetType, parameter, culture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return this._Wrapped.ConvertBack(value, targetType, parameter, culture);
		}
	}
}
