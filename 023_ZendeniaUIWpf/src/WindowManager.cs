using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Zendenia.UI.Wpf
{
	/// <summary>
	/// Manage windows and windows controls.
	/// </summary>
    public static class WindowManager
    {
        #region Public Methods
        /// <summary>
        /// Adds a control to an owner window
        /// </summary>
        /// <param name="control">Visual element to add</param>
        /// <param name="owner">Owner window or a contol</param>
        public static bool AddControlToWindow(UIElement control, object owner)
        {
            Window window;

            if (control == null)
                throw new ArgumentNullException("control");
            if (owner == null)
                return false;
            window = owner as Window;
            if (window != null)
                return AddChildToParentControl(control, window);
            var owningControl = owner as DependencyObject;
            if (owningControl != null)
                return AddChildToParentControl(control, Window.GetWindow(owningControl));
            return false;
        }
        /// <summary>
        /// Gets a parent window from a dependency object
        /// </summary>
        /// <param name="control">Dependency object</param>
        public static Window GetWindow(object control)
        {
            var dependencyObject = control as DependencyObject;

            if (dependencyObject != null)
                return Window.GetWindow(dependencyObject);
            return null;
        }
        /// <summary>
        /// Removes a control from an owner window
        /// </summary>
        /// <param name="control">Visual element to remove</param>
        /// <param name="owner">Owner window or a contol</param>
        public static bool RemoveControlFromWindow(UIElement control, object owner)
        {
            Window window;

            if (control == null)
                throw new ArgumentNullException("control");
            if (owner == null)
                return false;
            window = owner as Window;
            if (window != null)
                return RemoveChildFromParentControl(control, window);
            var owningControl = owner as DependencyObject;
            if (owningControl != null)
                return RemoveChildFromParentControl(control, Window.GetWindow(owningControl));
            return false;
        }
        /// <summary>
        /// Sets an owner window 
        /// </summary>
        /// <param name="window">Window to set the owner of</param>
        /// <param name="owner">Owner window or a contol</param>
        public static bool SetWindowOwner(Window window, object owner)
        {
            return SetWindowOwner(window, owner, WindowStartupLocation.CenterOwner, WindowStartupLocation.CenterScreen);
        }
        /// <summary>
        /// Sets an owner window 
        /// </summary>
        /// <param name="window">Window to set the owner of</param>
        /// <param name="owner">Owner window or a contol</param>
        /// <param name="ownerLocation">Startup location if the owner is defined</param>
        /// <param name="missingOwnerLocation">Startup location if the owner is not defined</param>
        public static bool SetWindowOwner(Window window, object owner, WindowStartupLocation ownerLocation, WindowStartupLocation missingOwnerLocation)
        {
            Window ownerWindow;

            if (window == null)
                throw new ArgumentNullException("window");
            if (owner == null)
                return SetWindowOwnerAndLocation(window, null, ownerLocation, missingOwnerLocation);
            ownerWindow = owner as Window;
            if (ownerWindow != null)
                return SetWindowOwnerAndLocation(window, ownerWindow, ownerLocation, missingOwnerLocation);
            var control = owner as DependencyObject;
            if (control != null)
                return SetWindowOwnerAndLocation(window, Window.GetWindow(control), ownerLocation, missingOwnerLocation);
            return SetWindowOwnerAndLocation(window, null, ownerLocation, missingOwnerLocation);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Nested ContentControls are followed through their Content until an ItemsControl or Panel
        /// is found; string or other plain content gives false.
        /// </summary>
        private static bool AddChildToParentControl(UIElement child, object parent)
        {
            ItemsControl itemsControl;
            Panel panel;
            ContentControl contentControl;

            itemsControl = parent as ItemsControl;
            if (itemsControl != null)
            {
                // ItemsControl is checked first, so an ItemsControl that is also a ContentControl
                // is never descended.
                itemsControl.Items.Add(child);
                return true;
            }
            panel = parent as Panel;
            if (panel != null)
            {
                panel.Children.Add(child);
                return true;
            }
            contentControl = parent as ContentControl;
            if (contentControl != null)
                return AddChildToParentControl(child, contentControl.Content);
            return false;
        }
        private static bool RemoveChildFromParentControl(UIElement child, object parent)
        {
            ItemsControl itemsControl;
            Panel panel;
            ContentControl contentControl;

            itemsControl = parent as ItemsControl;
            if (itemsControl != null)
            {
                // true is returned even when child was not present, because Remove silently
                // ignores missing items.
                itemsControl.Items.Remove(child);
                return true;
            }
            panel = parent as Panel;
            if (panel != null)
            {
                panel.Children.Remove(child);
                return true;
            }
            contentControl = parent as ContentControl;
            if (contentControl != null)
                return RemoveChildFromParentControl(child, contentControl.Content);
            return false;
        }
        private static bool SetWindowOwnerAndLocation(Window window, Window owner, WindowStartupLocation ownerLocation, WindowStartupLocation missingOwnerLocation)
        {
            if (owner != null)
            {
                window.Owner = owner;
                window.WindowStartupLocation = ownerLocation;
                return true;
            }
            // Without an owner, any existing Owner is left unchanged and only the startup location
            // changes.
            window.WindowStartupLocation = missingOwnerLocation;
            return false;
        }
        #endregion
    }
}
