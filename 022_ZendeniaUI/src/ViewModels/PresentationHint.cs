/*
 * Presentation hint that carries a view-model action type and a context string.
 */
using MvvmCross.Core.ViewModels;

namespace Zendenia.UI.ViewModels
{
	public class PresentationHint : MvxPresentationHint
	{
		public ViewModelActionType ActionType { get; set; }
		public string Context { get; set; }
	}
}
