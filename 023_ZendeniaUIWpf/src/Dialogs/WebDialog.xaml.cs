using System.Windows;
using Zendenia.UI.Dialogs;

namespace Zendenia.UI.Wpf.Dialogs
{
	/// <summary>
	/// Window that shows the page or the HTML text of a web dialog context in the web control.
	/// </summary>
	public partial class WebDialog : Window
	{
		#region Constructors

		public WebDialog()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Shows the dialog over the owner, loads the context into the web control once it is
		/// loaded, and returns when the control's view model has asked to close.
		/// </summary>
		public void ShowDialog(WebDialogContext context, Window owner)
		{
			this.Title = context.Title;
			this.Owner = owner;
			this.WebControl.CloseSelected += (sender, e) => this.Close();
			this.Loaded += (sender, e) =>
			{
				this.WebControl.InitializeContext(context);
				this.DataContext = this.WebControl.ViewModel;
			};
			this.ShowDialog();
		}

		#endregion
	}
}
