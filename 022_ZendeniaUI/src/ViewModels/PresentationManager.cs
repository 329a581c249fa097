/*
 * Builds an optional navigation bundle and hands view-model requests to the view dispatcher
 * resolved from the Mvx container.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Zendenia.UI.ViewModels
{
	public static class PresentationManager
	{
		public static MvxBundle GetPresentationBundle(string childRegionName, bool addToHistory)
		{
			MvxBundle result;

			result = new MvxBundle();
			if ((string.IsNullOrWhiteSpace(childRegionName) == false))
				result.Data.Add("RegionName", childRegionName);
			// Only a false AddToHistory is stored, as "False"; with true and no region name the
			// bundle stays empty and null is returned.
			if (addToHistory == false)
				result.Data.Add("AddToHistory", addToHistory.ToString());
			if (result.Data.Count > 0)
				return result;
			else
				return null;
		}
		#region "ShowViewModel"
		public static void ShowViewModel(MvxViewModelRequest request)
		{
			if (request == null)
				return;
			Mvx.Resolve<MvvmCross.Core.Views.IMvxViewDispatcher>().ShowViewModel(request);
		}
		public static void ShowViewModels(IEnumerable<MvxViewModelRequest> requests)
		{
			if (requests == null)
				return;
			if (requests.Any() == false)
				return;

			// Resolved once for the whole sequence; null or empty input returns before any
			// resolve.
			var viewDispatcher = Mvx.Resolve<MvvmCross.Core.Views.IMvxViewDispatcher>();
			foreach (var request in requests)
			{
				viewDispatcher.ShowViewModel(request);
			}
		}
		#endregion
	}
}
