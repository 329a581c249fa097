/*
 * Exposes the shared InverseBooleanConverter to WPF bindings through the MvvmCross native wrapper.
 */
using MvvmCross.Platform.Wpf.Converters;
using Zendenia.UI.Converters;

namespace Zendenia.UI.Wpf.Converters
{
	public class InverseBooleanConverter : MvxNativeValueConverter<Zendenia.UI.Converters.InverseBooleanConverter>
	{
	}
}
