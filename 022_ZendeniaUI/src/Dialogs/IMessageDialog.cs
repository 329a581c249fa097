/*
 * Shows a message described by a MessageContext and completes asynchronously.
 */
using System.Threading.Tasks;

namespace Zendenia.UI.Dialogs
{
	public interface IMessageDialog
	{
		#region Public Methods

		Task ShowMessageAsync(MessageContext message);

		#endregion
	}
}
