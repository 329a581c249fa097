/*
 * Event type keys for view models, held as constant strings.
 */
using Zendenia.Collections;
using Zendenia.Resources;

namespace Zendenia.UI.ViewModels
{
	public static class ViewModelEventTypes
	{
		public const string IsBusyChanged = "__1";
	}
}
