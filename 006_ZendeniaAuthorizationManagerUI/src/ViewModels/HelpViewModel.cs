using Zendenia.UI.ViewModels;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>
	/// The help page; its view holds the text.
	/// </summary>
	public class HelpViewModel : ViewModelBase
	{
	}
}
