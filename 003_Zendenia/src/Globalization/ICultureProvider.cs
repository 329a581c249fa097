/*
 * Sets the current culture and UI culture from a CultureInfo; EnsureCorrectCurrentUICulture takes
 * no arguments.
 */
using System.Globalization;
namespace Zendenia.Globalization
{
	public interface ICultureProvider
	{
		#region Public Methods

		void EnsureCorrectCurrentUICulture();
		void SetCurrentCulture(CultureInfo cultureInfo);
		void SetCurrentUICulture(CultureInfo cultureInfo);

		#endregion
	}
}
