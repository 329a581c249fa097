/*
 * Carries the log-off endpoint, identity token and redirect address for a log-off dialog, plus a
 * settable Response string.
 */
using Zendenia.UI.Entities;
using Zendenia.Security;

namespace Zendenia.UI.Dialogs
{
	public class LogOffDialogContext
	{
		#region Public Properties

		public string LogOffEndpoint { get; set; }
		public string IdentityToken { get; set; }
		public string RedirectAddress { get; set; }
		public string Response { get; set; }

		#endregion
	}
}
