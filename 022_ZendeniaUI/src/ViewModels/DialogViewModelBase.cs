/*
 * Dialog view models handle their own busy changes with the parameterless overload, and adopt busy
 * reports from child controls as their own state.
 */
using System.Windows;

namespace Zendenia.UI.ViewModels
{
	public abstract class DialogViewModelBase : ControlViewModelBase
	{
		protected override void OnIsBusyChanged(bool isBusy, string message, string scope)
		{
			this.OnIsBusyChanged();
		}
		protected override void OnViewModelControlsIsBusyChanged(object sender, Messaging.BusyChangedEventArgs e)
		{
			this.SetIsBusy(e.IsBusy, e.Message, e.Scope);
		}
	}
}
