namespace Zendenia.IO.Security
{
	public static class DomainObjects
	{
		#region Constants

		/// <summary>
		/// Each constant's value is its own name, matching the ResourceType member names.
		/// </summary>
		public const string File = nameof(File);
		public const string FileSystemEntry = nameof(FileSystemEntry);
		public const string Folder = nameof(Folder);

		#endregion
	}
}
