// Stand-in for the Infragistics dialog window control (not served): a plain in-window dialog, a header above its content, written from 024's callers.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Interactions")]

namespace Infragistics.Controls.Interactions
{
	/// <summary>
	/// A dialog placed inside a panel of its owner window, showing its header above its content.
	/// Close hides it and raises WindowStateChanged with the Hidden state.
	/// </summary>
	public class XamDialogWindow : HeaderedContentControl
	{
		#region Events

		public event EventHandler<WindowStateChangedEventArgs> WindowStateChanged;

		#endregion

		#region Methods

		public void Close()
		{
			this.Visibility = Visibility.Collapsed;
			this.WindowStateChanged?.Invoke(this, new WindowStateChangedEventArgs(WindowState.Hidden));
		}

		#endregion
	}

	/// <summary>
	/// The state of a dialog window.
	/// </summary>
	public enum WindowState
	{
		Hidden,
	}

	/// <summary>
	/// Tells the state that a dialog window has changed to.
	/// </summary>
	public class WindowStateChangedEventArgs : EventArgs
	{
		public WindowStateChangedEventArgs(WindowState newWindowState)
		{
			this.NewWindowState = newWindowState;
		}

		public WindowState NewWindowState { get; private set; }
	}
}
