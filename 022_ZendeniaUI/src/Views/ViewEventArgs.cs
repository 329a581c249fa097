/*
 * Event data carrying the view event type and a cancel flag; handlers set Cancel to veto
 * unloading.
 */
using System;

namespace Zendenia.UI.Views
{
	public class ViewEventArgs : EventArgs
	{
		#region Constructors

		public ViewEventArgs(ViewEventType eventType)
		{
			this.EventType = eventType;
			this.Cancel = false;
		}

		#endregion Constructors

		#region Public Properties

		public ViewEventType EventType { get; protected set; }

		public bool Cancel { get; set; }

		#endregion Public Properties
	}
}
