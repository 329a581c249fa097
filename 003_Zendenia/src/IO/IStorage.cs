/*
 * Async file system contract. Synchronous helpers build and map paths. Creating, deleting,
 * checking, listing, opening, copying and moving files and folders are awaitable calls that take a
 * CancellationToken. Listing calls take a search pattern and a SearchOption.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.IO
{
	public interface IStorage
	{
		#region Public Properties

		/// <summary>
		/// DefaultBufferSize and FolderDelimiter are read-only values of the underlying store.
		/// </summary>
		int DefaultBufferSize { get; }
		string FolderDelimiter { get; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Combine accepts any number of path parts through params.
		/// </summary>
		string Combine(params string[] paths);
		string GetFolderPath(FolderType folder);
		/// <summary>
		/// GetPath and GetStoragePath each map one path string to another, and GetFolderPath maps a
		/// FolderType to a path.
		/// </summary>
		string GetPath(string path);
		string GetStoragePath(string path);
		Task<bool> CreateFolderAsync(string path, CancellationToken cancellationToken);
		/// <summary>
		/// Every create, delete, exists, copy and move call here returns Task&lt;bool&gt;.
		/// </summary>
		Task<bool> DeleteFileAsync(string path, CancellationToken cancellationToken);
		Task<bool> DeleteFolderAsync(string path, bool recursive, CancellationToken cancellationToken);
		Task<bool> FileExistsAsync(string path, CancellationToken cancellationToken);
		Task<bool> FolderExistsAsync(string path, CancellationToken cancellationToken);
		Task<IEnumerable<string>> GetFileNamesAsync(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken);
		Task<IEnumerable<string>> GetFolderNamesAsync(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken);
		Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken);
		/// <summary>
		/// Each file and folder getter takes a flag that chooses whether details are loaded.
		/// </summary>
		Task<Zendenia.IO.File> GetFileAsync(string fileName, bool loadFileDetails, CancellationToken cancellationToken);
		Task<IEnumerable<Zendenia.IO.File>> GetFilesAsync(string path, string searchPattern, SearchOption searchOption, bool loadFileDetails, CancellationToken cancellationToken);
		Task<Folder> GetFolderAsync(string folderName, bool loadFolderDetails, CancellationToken cancellationToken);
		Task<IEnumerable<Folder>> GetFoldersAsync(string path, string searchPattern, SearchOption searchOption, bool loadFolderDetails, CancellationToken cancellationToken);
		/// <summary>
		/// FileMode, FileAccess and SearchOption resolve to this namespace's own enums rather than
		/// the System.IO ones, because names in the enclosing namespace win over the using
		/// directive.
		/// </summary>
		Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, CancellationToken cancellationToken);
		/// <summary>
		/// deleteExistingFile and deleteExistingFolder decide what happens when the destination
		/// already exists.
		/// </summary>
		Task<bool> CopyFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile, CancellationToken cancellationToken);
		Task<bool> MoveFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile, CancellationToken cancellationToken);
		Task<bool> MoveFolderAsync(string sourceFolderName, string destinationFolderName, bool deleteExistingFolder, CancellationToken cancellationToken);

		#endregion
	}
}
