/*
 * Exposes the message dialog through IDialog and IMessageDialog. Each call creates a fresh
 * XamMessageDialog owned by the application's main window, and ShowMessageAsync turns the callback
 * form into a task.
 */
using Infragistics.Controls.Interactions;
using Zendenia.UI.Dialogs;
using System;
using System.Threading.Tasks;

namespace Zendenia.UI.Wpf.Dialogs
{
	public class XamMessageDialogManager : IDialog, IMessageDialog
	{
		#region Methods

		public void ShowMessage(MessageContext message, Func<MessageContext, Task> callback)
		{
			var window = new XamMessageDialog();
			window.Show(message, callback, SystemContext.Current.MainWindow);
		}
		/// <summary>
		/// Completes when the user has responded, with the answer added to the message.
		/// </summary>
		public Task ShowMessageAsync(MessageContext message)
		{
			var completion = new TaskCompletionSource<bool>();
			// The callback completes the task and returns it already finished, so the dialog's
			// await does not block. TrySetResult tolerates a repeated call.
			this.ShowMessage(message, answered => { completion.TrySetResult(true); return completion.Task; });
			return completion.Task;
		}
		public override string ToString()
		{
			return "Dialog - " + nameof(XamMessageDialog);
		}

		#endregion

	}
}
