namespace Zendenia.IO
{
	/// <summary>
	/// Enumerates folder types.
	/// </summary>
	public enum FolderType
	{
		/// <summary>
		/// Root directory, Windows only
		/// </summary>
		Desktop,
		/// <summary>
		/// Shared local application data, for all users
		/// </summary>
		LocalApplicationData,
		/// <summary>
		/// Application data, synchronized between user computers
		/// </summary>
		RoamingApplicationData,
		/// <summary>
		/// Application temporary data, can be removed anytime by the OS
		/// </summary>
		TemporaryApplicationData,
		/// <summary>
		/// Folder types without their own summary comment.
		/// </summary>
		InstalledLocation,
		MyDocuments,
		MyMusic,
		MyVideos,
		MyPictures,
	}
}
