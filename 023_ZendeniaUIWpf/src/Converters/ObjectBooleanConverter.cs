/*
 * Wraps the shared ObjectBooleanConverter in an MvvmCross native converter so WPF bindings can use
 * it.
 */
using System.Windows;
using MvvmCross.Platform.Wpf.Converters;
using Zendenia.UI.Converters;

namespace Zendenia.UI.Wpf.Converters
{
	public class ObjectBooleanConverter : MvxNativeValueConverter<Zendenia.UI.Converters.ObjectBooleanConverter>
	{
	}
}
