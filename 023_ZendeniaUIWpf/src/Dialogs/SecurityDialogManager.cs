using System.Threading.Tasks;
using Zendenia.UI.Dialogs;

namespace Zendenia.UI.Wpf.Dialogs
{
	/// <summary>
	/// The log-on and log-off dialog of a WPF application.
	/// </summary>
	public class SecurityDialogManager : ISecurityDialog
	{
		#region ISecurityDialog Members

		/// <summary>
		/// Opens the security dialog, owned by the main window.
		/// </summary>
		public async Task LogOnOrOffAsync(LogOnDialogContext logOnContext, LogOffDialogContext logOffContext)
		{
			await new SecurityDialog().ShowAsync(logOnContext, logOffContext, SystemContext.Current.MainWindow);
		}

		#endregion
		#region Public Methods

		public override string ToString()
		{
			return "Dialog - SecurityDialog";
		}

		#endregion
	}
}
