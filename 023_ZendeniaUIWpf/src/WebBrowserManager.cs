using System;
using System.Windows.Controls;

namespace Zendenia.UI.Wpf
{
	/// <summary>
	/// Provides the operations required to manage a WebBrowser object.
	/// </summary>
    public class WebBrowserManager
    {
        #region Public Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="webBrowser">Web browswer to manage</param>
        public WebBrowserManager(WebBrowser webBrowser)
        {
            WebBrowser = webBrowser;
            Count = 0;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Hides the web browser
        /// </summary>
        public void Hide()
        {
            // Hides are counted so that nested Hide/Show pairs keep the browser hidden until the
            // last Show.
            Count++;
            // Height is set to 0 instead of using Visibility, which keeps the browser in layout
            // while taking no space.
            WebBrowser.Height = 0;
        }
        /// <summary>
        /// Shows the web browser
        /// </summary>
        public void Show()
        {
            Count--;
            // Extra Show calls are clamped at 0, so they cannot cause a later Hide to be ignored.
            if (Count < 0)
                Count = 0;
            if (Count == 0)
                WebBrowser.Height = Double.NaN;
        }
        #endregion
        #region Private Properties
        private WebBrowser WebBrowser { get; set; }
        private int Count { get; set; }
        #endregion
    }
}
