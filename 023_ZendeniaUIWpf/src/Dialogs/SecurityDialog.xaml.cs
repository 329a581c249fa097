using System.Threading.Tasks;
using System.Windows;
using Zendenia.UI.Dialogs;

namespace Zendenia.UI.Wpf.Dialogs
{
	/// <summary>
	/// Window that runs the security control on the log-on and log-off contexts of a dialog.
	/// </summary>
	public partial class SecurityDialog : Window
	{
		#region Constructors

		public SecurityDialog()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Shows the dialog over the owner, starts the control once it is loaded (the log-off first,
		/// then the log-on view), and completes when the control has asked to close; the control's
		/// view model has then written its response into the log-on context.
		/// </summary>
		public async Task ShowAsync(LogOnDialogContext logOnContext, LogOffDialogContext logOffContext, Window owner)
		{
			Task start = null;

			await this.SecurityControl.InitializeContextAsync(logOnContext, logOffContext);
			this.SecurityControl.CloseSelected += (sender, e) => this.Close();
			this.Owner = owner;
			this.Loaded += (sender, e) => start = this.SecurityControl.StartAsync();
			this.ShowDialog();
			if (start != null)
				await start;
		}

		#endregion
	}
}
