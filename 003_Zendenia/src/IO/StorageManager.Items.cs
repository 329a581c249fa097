using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO;

namespace Zendenia.IO
{
	/// <summary>
	/// Provides functionality to access storage folders and containers.
	/// </summary>
	public partial class StorageManager
	{
		#region Methods

		/// <summary>
		/// Gets an existing or a new folder.
		/// </summary>
		/// <param name="path">A path to an existing or a new folder.</param>
		/// <param name="loadFolderDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>An existing or a new folder.</returns>
		public async Task<Folder> GetFolderAsync(string path, bool loadFolderDetails)
		{
			// Uses CancellationToken.None, so this call cannot be cancelled.
			return await this.GetFolderAsync(path, loadFolderDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets an existing or a new folder.
		/// </summary>
		/// <param name="path">A path to an existing or a new folder.</param>
		/// <param name="loadFolderDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>An existing or a new folder.</returns>
		public async Task<Folder> GetFolderAsync(string path, bool loadFolderDetails, CancellationToken cancellationToken)
		{
			// Forwards straight to Storage. Whether the folder is created when it is missing is
			// decided there.
			return await this.Storage.GetFolderAsync(path, loadFolderDetails, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the file system entry names in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <returns>The file system entry names in the specified folder.</returns>
		public async Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path)
		{
			// "*" with TopDirectoryOnly lists every entry directly under path and none from
			// subfolders.
			return await this.GetFileSystemEntryNamesAsync(path, "*", SearchOption.TopDirectoryOnly, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the file system entry names in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>The file system entry names in the specified folder.</returns>
		public async Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, CancellationToken cancellationToken)
		{
			// Same defaults as the token-less overload: "*", top directory only.
			return await this.GetFileSystemEntryNamesAsync(path, "*", SearchOption.TopDirectoryOnly, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the file system entry names in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <returns>The file system entry names in the specified folder.</returns>
		public async Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, SearchOption searchOption)
		{
			// Passes "*" so every name is returned, searched to the depth given by searchOption.
			return await this.GetFileSystemEntryNamesAsync(path, "*", searchOption, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the file system entry names in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>The file system entry names in the specified folder.</returns>
		public async Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, SearchOption searchOption, CancellationToken cancellationToken)
		{
			// A single "*" pattern. This goes through the string-pattern overload, not the
			// pattern-list loop.
			return await this.GetFileSystemEntryNamesAsync(path, "*", searchOption, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the file system entry names in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchPattern">The search string to match against the names of files and folders in path.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <returns>The file system entry names in the specified folder.</returns>
		public async Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, string searchPattern, SearchOption searchOption)
		{
			// No token is passed, so this search cannot be cancelled.
			return await this.GetFileSystemEntryNamesAsync(path, searchPattern, searchOption, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the file system entry names in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchPatterns">The search strings to match against the names of files and folders in path.</param>
		/// <returns>The file system entry names in the specified folder.</returns>
		public async Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, IEnumerable<string> searchPatterns)
		{
			// Top directory only and no cancellation. An empty pattern list still yields null from
			// the overload this calls.
			return await this.GetFileSystemEntryNamesAsync(path, searchPatterns, SearchOption.TopDirectoryOnly, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the file system entry names in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchPatterns">The search strings to match against the names of files and folders in path.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>The file system entry names in the specified folder.</returns>
		public async Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption, CancellationToken cancellationToken)
		{
			// Stays null until the first pattern has been run. If searchPatterns is an empty
			// sequence, the loop never runs and the method returns null, not an empty sequence.
			// Callers that pass an empty list must check for null before they enumerate.
			IEnumerable<string> retval = null;

			// A null pattern list means "match everything". An empty list does not get this
			// treatment; see the note on retval.
			if (searchPatterns == null)
				searchPatterns = new string[] { "*" };

			// Patterns are run one after another, not in parallel. Each storage call is awaited
			// before the next pattern starts, so a failure on any pattern ends the whole call with
			// that exception.
			foreach (var searchPattern in searchPatterns)
			{
				// Cancellation is checked before each pattern's storage call as well as inside it.
				// A token cancelled between two patterns stops the loop before the next call
				// starts, and nothing gathered so far is returned.
				cancellationToken.ThrowIfCancellationRequested();
				IEnumerable<string> result;
				// A null, empty or whitespace-only pattern becomes "*" for this entry only. Thus {
				// "*.txt", " " } lists the .txt names and then every name again. Only these inputs
				// are replaced; other patterns go to Storage unchanged.
				if (!string.IsNullOrWhiteSpace(searchPattern))
					result = await this.Storage.GetFileSystemEntryNamesAsync(path, searchPattern, searchOption, cancellationToken).ConfigureAwait(false);
				else
					result = await this.Storage.GetFileSystemEntryNamesAsync(path, "*", searchOption, cancellationToken).ConfigureAwait(false);
				// The first pattern's result is taken as it is. Each later result is chained with
				// Concat, so the returned sequence lists matches pattern by pattern, in the order
				// the patterns were given. Concat does no de-duplication: a name that matches two
				// patterns, such as "a.txt" under both "*.txt" and "a.*", appears twice.
				if (retval == null)
					retval = result;
				else
					retval = retval.Concat(result);
			}

			// Concat is deferred, so the chain is only walked when the caller enumerates it. The
			// cancellation token is not checked during that enumeration. The result is null when
			// no pattern was run.
			return retval;
		}
		/// <summary>
		/// Gets an existing or a new file.
		/// </summary>
		/// <param name="path">A path to an existing or a new file.</param>
		/// <param name="loadFileDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>An existing or a new file.</returns>
		public async Task<File> GetFileAsync(string path, bool loadFileDetails)
		{
			// Uses CancellationToken.None, so this call cannot be cancelled.
			return await this.GetFileAsync(path, loadFileDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets an existing or a new file.
		/// </summary>
		/// <param name="path">A path to an existing or a new file.</param>
		/// <param name="loadFileDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>An existing or a new file.</returns>
		public async Task<File> GetFileAsync(string path, bool loadFileDetails, CancellationToken cancellationToken)
		{
			// Forwards straight to Storage. Creating the file, if it is missing, is left to that
			// call.
			return await this.Storage.GetFileAsync(path, loadFileDetails, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Opens a file stream.
		/// </summary>
		/// <param name="path">A path to the file.</param>
		/// <param name="mode">Specifies how the operating system should open a file.</param>
		/// <param name="access">Specifies the level of access to the file.</param>
		/// <returns>A file stream.</returns>
		public async Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
		{
			// Uses CancellationToken.None, so the open cannot be cancelled.
			return await this.OpenFileAsync(path, mode, access, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Opens a file stream.
		/// </summary>
		/// <param name="path">A path to the file.</param>
		/// <param name="mode">Specifies how the operating system should open a file.</param>
		/// <param name="access">Specifies the level of access to the file.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>A file stream.</returns>
		public async Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, CancellationToken cancellationToken)
		{
			// The caller owns the returned stream and must dispose of it. How mode and access are
			// applied is up to Storage.
			return await this.Storage.OpenFileAsync(path, mode, access, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the files in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="loadFileDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>The files in the specified folder.</returns>
		public async Task<FileCollection> GetFilesAsync(string path, bool loadFileDetails)
		{
			// "*" with TopDirectoryOnly returns only the files directly under path.
			return await this.GetFilesAsync(path, "*", SearchOption.TopDirectoryOnly, loadFileDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the files in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="loadFileDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>The files in the specified folder.</returns>
		public async Task<FileCollection> GetFilesAsync(string path, bool loadFileDetails, CancellationToken cancellationToken)
		{
			// Same defaults as above, with the caller's token.
			return await this.GetFilesAsync(path, "*", SearchOption.TopDirectoryOnly, loadFileDetails, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the files in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFileDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>The files in the specified folder.</returns>
		public async Task<FileCollection> GetFilesAsync(string path, SearchOption searchOption, bool loadFileDetails)
		{
			// Passes "*", so every file is returned to the depth given by searchOption.
			return await this.GetFilesAsync(path, "*", searchOption, loadFileDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the files in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFileDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>The files in the specified folder.</returns>
		public async Task<FileCollection> GetFilesAsync(string path, SearchOption searchOption, bool loadFileDetails, CancellationToken cancellationToken)
		{
			// A single "*" pattern, searched to the depth the caller chose.
			return await this.GetFilesAsync(path, "*", searchOption, loadFileDetails, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the files in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchPattern">The search string to match against the names of files and folders in path.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFileDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>The files in the specified folder.</returns>
		public async Task<FileCollection> GetFilesAsync(string path, string searchPattern, SearchOption searchOption, bool loadFileDetails)
		{
			// No token is passed, so this search cannot be cancelled.
			return await this.GetFilesAsync(path, searchPattern, searchOption, loadFileDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the files in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchPatterns">The search strings to match against the names of files and folders in path.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFileDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>The files in the specified folder.</returns>
		public async Task<FileCollection> GetFilesAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption, bool loadFileDetails)
		{
			// No cancellation. A null list is treated as "*" by the overload this calls.
			return await this.GetFilesAsync(path, searchPatterns, searchOption, loadFileDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the files in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchPatterns">The search strings to match against the names of files and folders in path.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFileDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>The files in the specified folder.</returns>
		public async Task<FileCollection> GetFilesAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption, bool loadFileDetails, CancellationToken cancellationToken)
		{
			// The collection is made before any pattern runs, so this method never returns null.
			// With no patterns run, the result is empty.
			FileCollection retval = new FileCollection();

			// A null pattern list means "match everything". An empty list skips the loop and
			// returns the empty collection made above.
			if (searchPatterns == null)
				searchPatterns = new string[] { "*" };

			// Patterns run one at a time, each awaited in turn. An exception from any pattern ends
			// the call.
			foreach (var searchPattern in searchPatterns)
			{
				// Checked before each pattern. A cancellation between patterns throws, and the
				// files already gathered are discarded with the collection.
				cancellationToken.ThrowIfCancellationRequested();
				IEnumerable<File> result;
				// A null, empty or whitespace-only pattern is sent as "*" for this entry only, so
				// it matches every file. Other patterns go to Storage unchanged.
				if (!string.IsNullOrWhiteSpace(searchPattern))
					result = await this.Storage.GetFilesAsync(path, searchPattern, searchOption, loadFileDetails, cancellationToken).ConfigureAwait(false);
				else
					result = await this.Storage.GetFilesAsync(path, "*", searchOption, loadFileDetails, cancellationToken).ConfigureAwait(false);
				// Results are appended in the order the patterns were given. Whether a file
				// matched by two patterns is kept twice depends on AddRange in FileCollection.
				retval.AddRange(result);
			}

			// Every result has been added into the collection, so the caller gets the whole set at
			// once rather than a deferred query.
			return retval;
		}
		/// <summary>
		/// Gets the folders in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="loadFolderDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>The folders in the specified folder.</returns>
		public async Task<FolderCollection> GetFoldersAsync(string path, bool loadFolderDetails)
		{
			// "*" with TopDirectoryOnly returns only the folders directly under path.
			return await this.GetFoldersAsync(path, "*", SearchOption.TopDirectoryOnly, loadFolderDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the folders in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="loadFolderDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>The folders in the specified folder.</returns>
		public async Task<FolderCollection> GetFoldersAsync(string path, bool loadFolderDetails, CancellationToken cancellationToken)
		{
			// Same defaults as above, with the caller's token.
			return await this.GetFoldersAsync(path, "*", SearchOption.TopDirectoryOnly, loadFolderDetails, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the folders in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFolderDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>The folders in the specified folder.</returns>
		public async Task<FolderCollection> GetFoldersAsync(string path, SearchOption searchOption, bool loadFolderDetails)
		{
			// Passes "*", so every folder is returned to the depth given by searchOption.
			return await this.GetFoldersAsync(path, "*", searchOption, loadFolderDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the folders in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFolderDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>The folders in the specified folder.</returns>
		public async Task<FolderCollection> GetFoldersAsync(string path, SearchOption searchOption, bool loadFolderDetails, CancellationToken cancellationToken)
		{
			// A single "*" pattern, searched to the depth the caller chose.
			return await this.GetFoldersAsync(path, "*", searchOption, loadFolderDetails, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the folders in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchPattern">The search string to match against the names of files and folders in path.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFolderDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>The folders in the specified folder.</returns>
		public async Task<FolderCollection> GetFoldersAsync(string path, string searchPattern, SearchOption searchOption, bool loadFolderDetails)
		{
			// No token is passed, so this search cannot be cancelled.
			return await this.GetFoldersAsync(path, searchPattern, searchOption, loadFolderDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the folders in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchPatterns">The search strings to match against the names of files and folders in path.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFolderDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <returns>The folders in the specified folder.</returns>
		public async Task<FolderCollection> GetFoldersAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption, bool loadFolderDetails)
		{
			// No cancellation. A null list is treated as "*" by the overload this calls.
			return await this.GetFoldersAsync(path, searchPatterns, searchOption, loadFolderDetails, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the folders in the specified folder.
		/// </summary>
		/// <param name="path">The folder.</param>
		/// <param name="searchPatterns">The search strings to match against the names of files and folders in path.</param>
		/// <param name="searchOption">An enumeration value that specifies whether the operation should include all subfolders or only the top directory.</param>
		/// <param name="loadFolderDetails">If <b>true</b>, the properties of each item in the collection will be retrieved.</param>
		/// <param name="cancellationToken">A <see cref="T:System.Threading.CancellationToken" /> to observe while waiting for the operation to complete.</param>
		/// <returns>The folders in the specified folder.</returns>
		public async Task<FolderCollection> GetFoldersAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption, bool loadFolderDetails, CancellationToken cancellationToken)
		{
			// The collection is made before any pattern runs, so this method never returns null.
			// An empty pattern list gives an empty collection.
			FolderCollection retval = new FolderCollection();

			// A null pattern list is treated as { "*" }, which returns every folder under path.
			if (searchPatterns == null)
				searchPatterns = new string[] { "*" };

			// Patterns run one after another, each awaited before the next. A failure on any
			// pattern ends the call.
			foreach (var searchPattern in searchPatterns)
			{
				// Checked before each pattern. A cancellation between patterns throws, and folders
				// gathered so far are dropped.
				cancellationToken.ThrowIfCancellationRequested();
				IEnumerable<Folder> result;
				// A null, empty or whitespace-only pattern is replaced by "*" for this entry only,
				// so it matches every folder.
				if (!string.IsNullOrWhiteSpace(searchPattern))
					result = await this.Storage.GetFoldersAsync(path, searchPattern, searchOption, loadFolderDetails, cancellationToken).ConfigureAwait(false);
				else
					result = await this.Storage.GetFoldersAsync(path, "*", searchOption, loadFolderDetails, cancellationToken).ConfigureAwait(false);
				// Results are appended in the order the patterns were given. Whether duplicates
				// are kept depends on AddRange in FolderCollection.
				retval.AddRange(result);
			}

			// The collection has already been filled, so it is not evaluated lazily.
			return retval;
		}
		#endregion
	}
}
