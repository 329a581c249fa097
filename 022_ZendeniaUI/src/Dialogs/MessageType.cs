/*
 * Kinds of dialog message; Information is both zero and the MessageContext default.
 */
namespace Zendenia.UI.Dialogs
{
	public enum MessageType
	{
		Information = 0,
		Question = 1,
		Warning = 2,
		Error = 3,
	}
}
