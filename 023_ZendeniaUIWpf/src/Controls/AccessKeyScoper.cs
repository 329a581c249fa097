/*
 * Lets a WPF element claim access-key presses for itself through a bool attached property. Turning
 * the property on subscribes the element to AccessKeyManager's AccessKeyPressed event, and turning
 * it off unsubscribes it. When an access key is pressed, the shared handler starts at the
 * keyboard-focused element and follows the visual tree downward. It sets the event's Scope to the
 * subscribed element unless that element turns up as a direct child along the single-child chain.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Zendenia.UI.Wpf.Controls
{
	public static class AccessKeyScoper
	{
		/// <summary>
		/// Defaults to false. Each change runs HandleIsAccessKeyScopePropertyChanged, which keeps
		/// the handler subscription in step with the value.
		/// </summary>
		public static readonly DependencyProperty IsAccessKeyScopeProperty =
			DependencyProperty.RegisterAttached("IsAccessKeyScope", typeof(bool), typeof(AccessKeyScoper), new PropertyMetadata(false, new PropertyChangedCallback(HandleIsAccessKeyScopePropertyChanged)));

		public static void SetIsAccessKeyScope(DependencyObject obj, bool value)
		{
			obj.SetValue(IsAccessKeyScopeProperty, value);
		}
		public static bool GetIsAccessKeyScope(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsAccessKeyScopeProperty);
		}
		private static void HandleIsAccessKeyScopePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d == null)
				return;
			if ((bool)e.NewValue == true)
			{
				// Removing before adding keeps the element at one subscription if true is set more
				// than once.
				System.Windows.Input.AccessKeyManager.RemoveAccessKeyPressedHandler(d, HandleScopedElementAccessKeyPressed);
				System.Windows.Input.AccessKeyManager.AddAccessKeyPressedHandler(d, HandleScopedElementAccessKeyPressed);
			}
			else
				System.Windows.Input.AccessKeyManager.RemoveAccessKeyPressedHandler(d, HandleScopedElementAccessKeyPressed);
		}
		private static void HandleScopedElementAccessKeyPressed(object sender, System.Windows.Input.AccessKeyPressedEventArgs e)
		{
			// Focus that is missing or is not a FrameworkElement leaves the scope unchanged.
			var focusedElement = Keyboard.FocusedElement as FrameworkElement;
			if (focusedElement == null)
				return;
			if (sender == focusedElement)
				return;

			// Starts at the focused element and moves to its only child at each step.
			var parent = (DependencyObject)focusedElement;
			while (parent != null)
			{
				var childrenCount = VisualTreeHelper.GetChildrenCount(parent);

				for (int i = 0; i < childrenCount; i++)
				{
					if (VisualTreeHelper.GetChild(parent, i) == sender)
						return;
				}

				// A node with several children, or none, ends the walk without finding the sender
				// as a direct child, so the press is scoped to the sender.
				if (childrenCount > 1)
				{
					e.Scope = sender;
					return;
				}
				else if (childrenCount == 1)
					parent = VisualTreeHelper.GetChild(parent, 0);
				else
				{
					e.Scope = sender;
					return;
				}
			}
		}
	}
}
