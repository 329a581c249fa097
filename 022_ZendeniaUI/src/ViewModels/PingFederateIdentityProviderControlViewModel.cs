/*
 * Backs a log-on control: UserName feeds CanLogOn, which needs a non-blank name and an idle model.
 * LogOnAsync returns early on a blank password and runs inside a BusyManager scope. Any exception
 * it catches is shown as an error dialog.
 */
using System;
using System.Threading.Tasks;
using Zendenia.UI.Dialogs;

namespace Zendenia.UI.ViewModels
{
	public sealed class PingFederateIdentityProviderControlViewModel : ControlViewModelBase
	{
		#region Private Fields

		private string _UserName = string.Empty;

		#endregion

		#region Constructors

		public PingFederateIdentityProviderControlViewModel()
		{
		}

		#endregion

		#region Public Properties

		public string UserName
		{
			get { return _UserName; }
			set
			{
				// Null becomes empty, so the getter never returns null and null and empty count as
				// equal.
				if (value == null)
					value = string.Empty;
				if (_UserName == value)
					return;
				_UserName = value;
				this.RaisePropertyChanged(nameof(UserName));
				// CanLogOn is derived from UserName, so bindings to it must refresh when the name
				// changes.
				this.RaisePropertyChanged(nameof(this.CanLogOn));
			}
		}
		public bool CanLogOn
		{
			get
			{
				if (this.IsBusy == true)
					return false;
				if (string.IsNullOrWhiteSpace(this.UserName) == true)
					return false;
				return true;
			}
		}

		#endregion

		#region Public Methods

		public async Task LogOnAsync(string password)
		{
			if (string.IsNullOrWhiteSpace(password) == true)
				return;
			var startUrl = String.Empty;
			try
			{
				using (new Data.BusyManager(this))
				{
				}
			}
			catch (Exception ex)
			{
				var message = Zendenia.SystemContext.Current.SystemExceptionManager.GetMessage(ex);
				message = "User name: " + this.UserName + Environment.NewLine + Environment.NewLine +
					"startUrl: " + startUrl + Environment.NewLine + Environment.NewLine + message;
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}
		}

		#endregion
	}
}
