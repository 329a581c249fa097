using Zendenia.UI.ViewModels;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>
	/// The documentation page; its view holds the text.
	/// </summary>
	public class DocumentationViewModel : ViewModelBase
	{
	}
}
