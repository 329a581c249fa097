using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Zendenia.UI.Views;

namespace Zendenia.UI.Wpf.Views
{
	/// <summary>
	/// Provides the operations required to manage a region within a container control using WPF-specific functionality.
	/// </summary>
    public class ContentControlRegionManager : IRegionManager
    {
        #region IRegionManager Members
        /// <summary>
        /// Gets a container for a specific region
        /// </summary>
        /// <param name="container">A reference container, which can be a form or another container that is identifiable by the method</param>
        /// <param name="regionName">Valid region name</param>
        public object GetRegionContainer(object container, string regionName)
        {
            ContentControl content;

            content = GetRegionControl(container, regionName);
            if (content == null)
                return null;
            // The region's current content is returned, or null when the region is empty.
            return content.Content;
        }
        /// <summary>
        /// Gets all views from a region within the target container
        /// </summary>
        /// <param name="container">A reference container, which can be a form or another container that is identifiable by the method</param>
        /// <param name="regionName">Valid region name</param>
        public object[] GetViews(object container, string regionName)
        {
            ContentControl content;

            content = GetRegionControl(container, regionName);
            if (content == null)
                return null;
            // An empty region gives null rather than an empty array.
            if (content.Content == null)
                return null;
            // A ContentControl region holds at most one view.
            return new object[] {content.Content};
        }
        /// <summary>
        /// Removes all views from a region within the target container
        /// </summary>
        /// <param name="container">A reference container, which can be a form or another container that is identifiable by the method</param>
        /// <param name="regionName">Valid region name</param>
        public bool RemoveView(object container, string regionName)
        {
            ContentControl content;

            content = GetRegionControl(container, regionName);
            if (content == null)
                return false;
            // Clearing Content removes the single view, and this succeeds even when the region was
            // already empty.
            content.Content = null;
            return true;
        }
        /// <summary>
        /// Shows a view in a region within the target container
        /// </summary>
        /// <param name="container">A reference container, which can be a form or another container that is identifiable by the method</param>
        /// <param name="regionName">Valid region name</param>
        /// <param name="view">View to show</param>
        public bool ShowView(object container, string regionName, object view)
        {
            ContentControl content;

            content = GetRegionControl(container, regionName);
            if (content == null)
                return false;
            // Any existing view is replaced rather than stacked.
            content.Content = view;
            return true;
        }
        /// <summary>
        /// Determines if the method is able to show a view in the target container
        /// </summary>
        /// <param name="container">A reference container, which can be a form or another container that is identifiable by the method</param>
        /// <param name="regionName">Valid region name</param>
        public bool CanShowView(object container, string regionName)
        {
            if (GetRegionControl(container, regionName) == null)
                return false;
            return true;
        }
        #endregion
        #region Private Methods
        private static ContentControl GetRegionControl(object container, string regionName)
        {
            FrameworkElement item;
            ContentControl content;

            item = container as FrameworkElement;
            if (item == null)
                return null;
            // FindName searches the element's name scope, so the region must be a named
            // ContentControl in the same XAML scope as the container.
            content = item.FindName(regionName) as ContentControl;
            if (content == null)
                return null;
            return content;
        }
        #endregion
    }
}
