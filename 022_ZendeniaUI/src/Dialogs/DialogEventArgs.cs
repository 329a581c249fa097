using System;

namespace Zendenia.UI.Dialogs
{
	/// <summary>
	/// Carries the context of the dialog that is opening or closing.
	/// </summary>
	public class DialogEventArgs : EventArgs
	{
		#region Constructors

		public DialogEventArgs(object context)
		{
			this.Context = context;
		}

		#endregion

		#region Public Properties

		public object Context { get; private set; }

		#endregion
	}
}
