namespace Zendenia.UI.Dialogs
{
	/// <summary>
	/// Defines the root folders of a folder dialog.
	/// </summary>
	public enum SpecialFolder
	{
		Desktop = 0,
		MyComputer,
		Personal,
	}
}
