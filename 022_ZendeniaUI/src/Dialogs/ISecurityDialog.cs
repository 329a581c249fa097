/*
 * Runs a log-on or log-off flow driven by the two supplied dialog contexts.
 */
using System.Threading.Tasks;

namespace Zendenia.UI.Dialogs
{
	public interface ISecurityDialog
	{
		#region Public Methods

		Task LogOnOrOffAsync(LogOnDialogContext logOnContext, LogOffDialogContext logOffContext);

		#endregion
	}
}
