namespace Zendenia.IO
{
	/// <summary>
	/// TopDirectoryOnly is the zero value.
	/// </summary>
	public enum SearchOption
	{
		/// <summary>
		/// Include only the current directory in a search.
		/// </summary>
		TopDirectoryOnly,
		/// <summary>
		/// Include the current directory and all the subdirectories in a search.
		/// </summary>
		AllDirectories,
		/// <summary>
		/// Include the current directory and all the subdirectories in a search, except for subdirectories that the user doesn't have permissions to.
		/// </summary>
		AllDirectoriesIgnoreSecurityExceptions,
	}
}
