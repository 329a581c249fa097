/*
 * Pairs a region name with its container, view factory and view-model request.
 */
using MvvmCross.Core.ViewModels;

namespace Zendenia.UI.Views
{
    public class RegionView
    {
        public object Container { get; set; }
        public string RegionName { get; set; }
        public IViewFactory ViewFactory { get; set; }
		public MvxViewModelRequest Request { get; set; }
    }
}
