using System;
using System.Threading.Tasks;

namespace Zendenia.SystemEnvironment
{
	/// <summary>
	/// Opens files, folders and addresses in the programs associated with them.
	/// </summary>
	public interface ILauncher
	{
		Task<bool> LaunchFileAsync(string filePath, LauncherOptions options);
		Task<bool> LaunchFolderAsync(string folderPath, FolderLauncherOptions options);
		Task<bool> LaunchUriAsync(Uri uri, LauncherOptions options);
	}
}
