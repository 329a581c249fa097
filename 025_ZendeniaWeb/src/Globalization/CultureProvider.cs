/*
 * Applies a supplied culture to the current thread, setting either the formatting culture or the
 * UI culture through the static CultureInfo properties.
 */
using System.Globalization;

namespace Zendenia.Web.Globalization
{
	public class CultureProvider : Zendenia.Globalization.ICultureProvider
	{
		#region ICultureProvider Members

		public void EnsureCorrectCurrentUICulture()
		{
		}

		public void SetCurrentCulture(CultureInfo cultureInfo)
		{
			CultureInfo.CurrentCulture = cultureInfo;
		}

		public void SetCurrentUICulture(System.Globalization.CultureInfo cultureInfo)
		{
			CultureInfo.CurrentUICulture = cultureInfo;
		}

		#endregion
	}
}
