namespace Zendenia.UI.Wpf.Controls
{
	/// <summary>
	/// Interaction logic for PingFederateIdentityProviderControl.xaml.
	/// </summary>
	public partial class PingFederateIdentityProviderControl : System.Windows.Controls.UserControl
	{
		#region Events

		/// <summary>
		/// Occurs when the GoBack button is clicked by the user.
		/// </summary>
		public event System.EventHandler GoBackSelected;

		/// <summary>
		/// Occurs when the Submit button is clicked by the user.
		/// </summary>
		public event System.EventHandler LogOnSelected;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the view model.
		/// </summary>
		public Zendenia.UI.ViewModels.PingFederateIdentityProviderControlViewModel ViewModel
		{
			// The cast throws InvalidCastException if the DataContext, possibly inherited from a
			// parent, is of another type; it returns null when no DataContext is set.
			get { return (Zendenia.UI.ViewModels.PingFederateIdentityProviderControlViewModel)this.DataContext; }
			set { this.DataContext = value; }
		}

		/// <summary>
		/// Gets the identity provider.
		/// </summary>
		public object IdentityProvider { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Gets the password.
		/// </summary>
		/// <returns>A string containing the password as provided by the user.</returns>
		public string GetPassword()
		{
			// PasswordBox.Password cannot be bound in WPF, so the owner reads it here on demand
			// instead of from the view model.
			return this.PasswordBox.Password;
		}
		#endregion

		#region Private

		private void OnGoBackSelected()
		{
			this.OnGoBackSelected(new System.EventArgs());
		}
		private void OnGoBackSelected(System.EventArgs args)
		{
			this.OnGoBackSelected(this, args);
		}
		private void OnGoBackSelected(object sender, System.EventArgs args)
		{
			// The handler is raised directly, so with no subscriber a click has no effect; the
			// control does not navigate on its own.
			if (this.GoBackSelected != null) this.GoBackSelected(sender, args);
		}

		private void OnLogOnSelected()
		{
			this.OnLogOnSelected(new System.EventArgs());
		}
		private void OnLogOnSelected(System.EventArgs args)
		{
			this.OnLogOnSelected(this, args);
		}
		private void OnLogOnSelected(object sender, System.EventArgs args)
		{
			// The owner must read GetPassword and the bound UserName while handling this event,
			// since the control does not pass them along.
			if (this.LogOnSelected != null) this.LogOnSelected(sender, args);
		}

		private void GoBack_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.OnGoBackSelected();
		}
		private void LogOn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			this.OnLogOnSelected();
		}

		#endregion

		#region Constructors

		public PingFederateIdentityProviderControl()
		{
			InitializeComponent();
		}

		#endregion
	}
}
