using System;
using System.Globalization;
using System.Windows;
using Zendenia;
using Zendenia.Globalization;
using Zendenia.Serialization;
using Zendenia.UI.Messaging;
using Zendenia.UI.Wpf;

namespace Zendenia.UI.Wpf.Globalization
{
    /// <summary>
    /// Manages the selection of culture
    /// </summary>
    public class CultureProvider : ICultureProvider
    {
        #region Public Methods
        /// <summary>
        /// Ensures that the correct culture is used to retrieve resource strings
        /// </summary>
        public void EnsureCorrectCurrentUICulture()
        {
            if (CultureInfo.DefaultThreadCurrentUICulture == null)
                return;
            // Names are compared ignoring case, and the thread culture is only reset when it
            // differs from the default UI culture.
            if (!CultureInfo.CurrentUICulture.Name.Equals(CultureInfo.DefaultThreadCurrentUICulture.Name, true, StringComparison.OrdinalIgnoreCase))
            {
                // A new CultureInfo is built from the name, which picks up the current user
                // overrides of that culture.
                var culture = new CultureInfo(CultureInfo.DefaultThreadCurrentUICulture.Name);
                SetCurrentUICulture(culture);
            }
        }
        /// <summary>
        /// Sets the current culture for this thread.
        /// </summary>
        /// <param name="cultureInfo">Culture information</param>
        public void SetCurrentCulture(CultureInfo cultureInfo)
        {
            CultureInfo.CurrentCulture = cultureInfo;
            // The default is also set so that threads created later start with the same culture.
            CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
            // The window Language is updated so that WPF bindings format with this culture; this
            // throws if MainWindow is still null.
            ControlManager.SetLanguage(SystemContext.Current.MainWindow, cultureInfo);
        }
        /// <summary>
        /// Sets the current user interface (UI) culture for this thread.
        /// </summary>
        /// <param name="cultureInfo">Culture information</param>
        public void SetCurrentUICulture(CultureInfo cultureInfo)
        {
            CultureInfo.CurrentUICulture = cultureInfo;
            // The default is only updated and the culture message only published when the name
            // actually changes, so repeated calls do not notify listeners again.
            if (CultureInfo.DefaultThreadCurrentUICulture == null || !CultureInfo.DefaultThreadCurrentUICulture.Name.Equals(cultureInfo.Name, true, StringComparison.OrdinalIgnoreCase))
            {
                CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
                CultureMessage.Publish(this);
            }
        }
        #endregion
    }
}
