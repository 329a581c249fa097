/*
 * Declares a contract for showing a message, with an asynchronous callback that receives a message
 * context.
 */
using System;
using System.Threading.Tasks;

namespace Zendenia.UI.Dialogs
{
	public interface IDialog
	{
		void ShowMessage(MessageContext message, Func<MessageContext, Task> callback);
	}
}
