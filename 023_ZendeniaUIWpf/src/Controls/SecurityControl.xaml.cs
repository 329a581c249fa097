/*
 * Runs a multi-step security dialog by switching a TabControl between log-off, log-on, code,
 * password-reset, confirmation, proxy and identity-provider views. Each step awaits a call on the
 * view model and then picks the next view from the model's state. InitializeContextAsync must run
 * first to build and bind the view model; StartAsync then runs once per instance, logging off when
 * a log-off context exists and then either showing log-on or raising CloseSelected. The ViewType
 * property keeps the tab index, the view model's ViewType and the ViewTypeChanged event in step.
 * The control also serves as the handler passed to an identity provider's dialog manager,
 * receiving its go-back and log-on callbacks.
 */
namespace Zendenia.UI.Wpf.Controls
{
	/// <summary>
	/// Interaction logic for SecurityControl.xaml.
	/// </summary>
	public partial class SecurityControl : System.Windows.Controls.UserControl, Zendenia.UI.Dialogs.IIdentityProviderDialogManagerHandler
	{
		#region Events

		/// <summary>
		/// Occurs when the control is to be closed.
		/// </summary>
		public event System.EventHandler CloseSelected;
		/// <summary>
		/// Occurs when a view is selected to be shown in the user interface.
		/// </summary>
		public event System.EventHandler ViewTypeChanged;

		#endregion

		#region Fields

		/// <summary>
		/// Set at the start of StartAsync, before the null view model check, so a later call does
		/// nothing even if the first returned early because no view model was bound.
		/// </summary>
		private bool _IsStarted;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the view model.
		/// </summary>
		public Zendenia.UI.ViewModels.SecurityControlViewModel ViewModel
		{
			get { return (Zendenia.UI.ViewModels.SecurityControlViewModel)this.DataContext; }
			set { this.DataContext = value; }
		}
		/// <summary>
		/// Gets or sets the current view type.
		/// </summary>
		public Zendenia.UI.ViewModels.SecurityControlViewType ViewType
		{
			// Casts the selected tab index straight to the enum, so the tab order must match the
			// numeric values of SecurityControlViewType.
			get { return (Zendenia.UI.ViewModels.SecurityControlViewType)this.TabControl.SelectedIndex; }
			set
			{
				// The tab and the view model are both updated before the event is raised, so
				// handlers see the new view in both places; a null ViewModel makes the second
				// assignment throw.
				this.TabControl.SelectedIndex = (int)value;
				this.ViewModel.ViewType = value;
				this.OnViewTypeChanged();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes an application context object holding information about the log-on and log-off operations available in this control.
		/// </summary>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async System.Threading.Tasks.Task InitializeContextAsync(Zendenia.UI.Dialogs.LogOnDialogContext logOnContext, Zendenia.UI.Dialogs.LogOffDialogContext logOffContext)
		{
			// Throws only when both contexts are null; either one alone is accepted.
			if (logOnContext == null && logOffContext == null) throw new System.ArgumentNullException("logOnContext");
			var model = new Zendenia.UI.ViewModels.SecurityControlViewModel();
			await model.InitializeContextAsync(logOnContext, logOffContext);
			// Bindings first see the model after its asynchronous initialization has finished.
			this.ViewModel = model;
		}

		/// <summary>
		/// Starts the interaction with the user based on the application context provided during initialization.
		/// </summary>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async System.Threading.Tasks.Task StartAsync()
		{
			if (_IsStarted) return;
			_IsStarted = true;

			if (this.ViewModel == null) return;
			// Log-off runs before any log-on, and the log-off view stays shown while LogOffAsync
			// is awaited.
			if (this.ViewModel.LogOffDialogContext != null)
			{
				this.InitializeLogOffView();
				await this.ViewModel.LogOffAsync();
			}

			// With no log-on context, the dialog closes right after the log-off step.
			if (this.ViewModel.LogOnDialogContext != null) this.InitializeLogOnView();
			else this.OnCloseSelected();
		}
		#endregion

		#region IIdentityProviderDialogManagerHandler

		/// <summary>
		/// Called back by the identity provider's dialog manager; it always returns to the log-on
		/// view, not to the previously selected tab.
		/// </summary>
		void Zendenia.UI.Dialogs.IIdentityProviderDialogManagerHandler.GoBack()
		{
			this.InitializeLogOnView();
		}
		/// <summary>
		/// async void, so the dialog manager cannot await the provider call, and no view change
		/// follows it here.
		/// </summary>
		async void Zendenia.UI.Dialogs.IIdentityProviderDialogManagerHandler.LogOn()
		{
			await this.ViewModel.CallIdentityProviderAsync();
		}

		#endregion

		#region Private

		/// <summary>
		/// Each view initializer sets which of the three buttons is the default (the one Enter
		/// activates) before switching tabs, so Enter triggers only the current step's action.
		/// </summary>
		private void InitializeLogOffView()
		{
			this.LogOnButton.IsDefault = false;
			this.SendCodeButton.IsDefault = false;
			this.SendEmailButton.IsDefault = false;
			this.ViewType = ViewModels.SecurityControlViewType.LogOffView;
		}
		private void InitializeLogOnView()
		{
			this.LogOnButton.IsDefault = true;
			this.SendCodeButton.IsDefault = false;
			this.SendEmailButton.IsDefault = false;
			this.ViewType = ViewModels.SecurityControlViewType.LogOnView;
			// Focus is queued at Input priority so it runs after the tab switch has been processed
			// and the box on the new tab can take focus.
			this.Dispatcher.BeginInvoke
			(
				System.Windows.Threading.DispatcherPriority.Input,
				new System.Action(() =>
				{
					// When a user name is already filled in, the cursor goes straight to the
					// password box.
					if (string.IsNullOrWhiteSpace(this.ViewModel.UserName))
					{
						this.UserNameBox.Focus();
						// Both logical focus and keyboard focus are set so typing reaches the box.
						System.Windows.Input.Keyboard.Focus(this.UserNameBox);
					}
					else
					{
						this.PasswordBox.Focus();
						System.Windows.Input.Keyboard.Focus(this.PasswordBox);
					}
				})
			);
		}
		private void InitializeSubmitCodeView()
		{
			this.LogOnButton.IsDefault = false;
			this.SendCodeButton.IsDefault = true;
			this.SendEmailButton.IsDefault = false;
			this.ViewType = ViewModels.SecurityControlViewType.SubmitCodeView;
			this.Dispatcher.BeginInvoke
			(
				System.Windows.Threading.DispatcherPriority.Input,
				new System.Action(() =>
				{
					this.CodeBox.Focus();
					System.Windows.Input.Keyboard.Focus(this.CodeBox);
				})
			);
		}
		private void InitializeChangePasswordView()
		{
			this.LogOnButton.IsDefault = false;
			this.SendCodeButton.IsDefault = false;
			this.SendEmailButton.IsDefault = true;
			this.ViewType = ViewModels.SecurityControlViewType.ChangePasswordView;
			this.Dispatcher.BeginInvoke
			(
				System.Windows.Threading.DispatcherPriority.Input,
				new System.Action(() =>
				{
					this.EmailBox.Focus();
					System.Windows.Input.Keyboard.Focus(this.EmailBox);
				})
			);
		}
		private void InitializeConfirmationView()
		{
			this.LogOnButton.IsDefault = false;
			this.SendCodeButton.IsDefault = false;
			this.SendEmailButton.IsDefault = false;
			this.ViewType = ViewModels.SecurityControlViewType.ConfirmationView;
		}
		private void InitializeProxyView()
		{
			this.LogOnButton.IsDefault = false;
			this.SendCodeButton.IsDefault = false;
			this.SendEmailButton.IsDefault = false;
			this.ViewType = ViewModels.SecurityControlViewType.ProxyView;
		}
		/// <summary>
		/// Unlike the other views, this one leaves the IsDefault flags as they were.
		/// </summary>
		private void InitializeIdentityProviderView()
		{
			this.ViewType = ViewModels.SecurityControlViewType.IdentityProviderView;
		}

		private void OnCloseSelected()
		{
			this.OnCloseSelected(new System.EventArgs());
		}
		private void OnCloseSelected(System.EventArgs args)
		{
			this.OnCloseSelected(this, args);
		}
		private void OnCloseSelected(object sender, System.EventArgs args)
		{
			if (this.CloseSelected != null) this.CloseSelected(sender, args);
		}

		private void OnViewTypeChanged()
		{
			this.OnViewTypeChanged(new System.EventArgs());
		}
		private void OnViewTypeChanged(System.EventArgs args)
		{
			this.OnViewTypeChanged(this, args);
		}
		private void OnViewTypeChanged(object sender, System.EventArgs args)
		{
			if (this.ViewTypeChanged != null) this.ViewTypeChanged(sender, args);
		}

		private void ChangePassword_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.InitializeChangePasswordView();
		}
		private void CloseDialog_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Leaving the proxy view, whether by closing or by going to log-on, first calls
			// InitializeProxy on the view model; other views skip that call.
			switch (this.ViewType)
			{
				case ViewModels.SecurityControlViewType.ProxyView:
					this.ViewModel.InitializeProxy();
					break;
			}
			this.OnCloseSelected();
		}
		private void GotoLogOn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			switch (this.ViewType)
			{
				case ViewModels.SecurityControlViewType.ProxyView:
					this.ViewModel.InitializeProxy();
					break;
			}
			this.InitializeLogOnView();
		}
		private async void LogOn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// The password is read from the PasswordBox at click time and handed to the view
			// model.
			await this.ViewModel.LogOnAsync(this.PasswordBox.Password);

			// Three outcomes: a required code leads to the code view, an authorize response closes
			// the dialog, and otherwise the log-on view stays as it is.
			if (this.ViewModel.RequireCode) this.InitializeSubmitCodeView();
			else if (this.ViewModel.LogOnDialogContext.AuthorizeResponse != null) OnCloseSelected();
		}
		private async void SendCodeButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			await this.ViewModel.SendCodeAsync();

			// Without an authorize response the code view remains for another attempt.
			if (this.ViewModel.LogOnDialogContext.AuthorizeResponse != null) OnCloseSelected();
		}
		private async void SendEmail_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			await this.ViewModel.SendResetPasswordEmailAsync();
			// The confirmation view is shown once the call completes, whatever state it left in
			// the view model.
			this.InitializeConfirmationView();
		}
		private void ShowProxy_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.InitializeProxyView();
		}
		private async void IdentityProvider_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			var control = sender as System.Windows.Controls.Button;
			// The provider key comes from the clicked button's Tag; clicks from non-buttons or
			// untagged buttons are ignored.
			if (control == null || control.Tag == null) return;
			var identityProvider = Zendenia.Serialization.ObjectExtension.ToString(control.Tag, System.String.Empty);
			this.ViewModel.InitializeIdentityProvider(identityProvider);
			// The view changes only when the view model resolved a provider with a dialog manager.
			// That manager gets this control as its handler, so its user control can call GoBack
			// and LogOn.
			if (this.ViewModel.IdentityProvider != null && this.ViewModel.IdentityProvider.DialogManager != null)
			{
				this.IdentityProviderControl.Content = await this.ViewModel.IdentityProvider.DialogManager.GetUserControlAsync(this);
				this.InitializeIdentityProviderView();
			}
		}

		#endregion

		#region Constructors

		public SecurityControl()
		{
			InitializeComponent();
		}

		#endregion
	}
}
