namespace Zendenia.SystemEnvironment
{
	#region Using Directives


	#endregion

	/// <summary>
	/// Provides options for launching a folder.
	/// </summary>
	public class FolderLauncherOptions
	{
		/// <summary>
		/// Gets or sets a <see cref="ViewSizePreference"/> value that indicates the desired screen area to use for a view.
		/// </summary>
		public ViewSizePreference DesiredRemainingView { get; set; }
	}
}
