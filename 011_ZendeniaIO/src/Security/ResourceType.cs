/*
 * NetSystemContext writes the member name into default request addresses.
 */
namespace Zendenia.IO.Security
{
	public enum ResourceType
	{
		File,
		FileSystemEntry,
		Folder
	}
}
