/*
 * Shows a dialog whose content is described by a WebDialogContext, asynchronously.
 */
using System.Threading.Tasks;

namespace Zendenia.UI.Dialogs
{
	public interface IWebDialog
	{
		#region Public Methods

		Task ShowDialogAsync(WebDialogContext context);

		#endregion
	}
}
