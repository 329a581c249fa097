namespace Zendenia.UI.ViewModels
{
	/// <summary>
	/// Defines the actions a view model asks the presenter for.
	/// </summary>
	public enum ViewModelActionType
	{
		None = 0,
		GoBack,
		GoForward,
		GoToPosition,
		GoToPreviousRequest,
		Refresh,
		CloseApplication,
		CloseView
	}
}
