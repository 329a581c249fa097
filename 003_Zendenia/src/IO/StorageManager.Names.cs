using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.IO
{
	public partial class StorageManager
	{
		/// <summary>
		/// Deletes a folder.
		/// </summary>
		/// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
		public async Task<bool> DeleteFolderAsync(string path, bool recursive, CancellationToken cancellationToken)
		{
			// ConfigureAwait(false) resumes without the caller's synchronization context, so code
			// after the await does not run on the calling thread.
			return await Storage.DeleteFolderAsync(path, recursive, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Checks the existence of a file.
		/// </summary>
		public async Task<bool> FileExistsAsync(string path)
		{
			// Passes CancellationToken.None, so this overload cannot be cancelled.
			return await FileExistsAsync(path, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Checks the existence of a file.
		/// </summary>
		public async Task<bool> FileExistsAsync(string path, CancellationToken cancellationToken)
		{
			return await Storage.FileExistsAsync(path, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Checks the existence of a folder.
		/// </summary>
		public async Task<bool> FolderExistsAsync(string path)
		{
			// Passes CancellationToken.None, so this overload cannot be cancelled.
			return await FolderExistsAsync(path, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Checks the existence of a folder.
		/// </summary>
		/// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
		/// <returns>True if the folder exists; Otherwise false.</returns>
		public async Task<bool> FolderExistsAsync(string path, CancellationToken cancellationToken)
		{
			return await Storage.FolderExistsAsync(path, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Returns all file names that matches the specified search criteria.
		/// </summary>
		/// <param name="path">
		/// The relative root path to start searching from.
		/// </param>
		/// <param name="searchPatterns">
		/// An array of search patterns, such as * .pdf. The search patterns should not contain a path.
		/// </param>
		/// <param name="searchOption">
		/// One of the SearchOption values that specifies whether the search operation should include only the
		/// current directory or all subdirectories.
		/// </param>
		/// <returns>Returns all file names that matches the specified search criteria.</returns>
		public async Task<IEnumerable<string>> GetFileNamesAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption)
		{
			// Passes CancellationToken.None, so this overload cannot be cancelled and inherits the
			// null handling of the overload that takes a token.
			return await GetFileNamesAsync(path, searchPatterns, searchOption, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Returns all file names that matches the specified search criteria.
		/// </summary>
		/// <param name="path">
		/// The relative root path to start searching from.
		/// </param>
		/// <param name="searchPatterns">
		/// An array of search patterns, such as * .pdf. The search patterns should not contain a path.
		/// </param>
		/// <param name="searchOption">
		/// One of the SearchOption values that specifies whether the search operation should include only the
		/// current directory or all subdirectories.
		/// </param>
		/// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
		/// <returns>Returns all file names that matches the specified search criteria.</returns>
		public async Task<IEnumerable<string>> GetFileNamesAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption, CancellationToken cancellationToken)
		{
			IEnumerable<string> returnValue = null;

			// A null pattern list is treated as a single "*", so a null argument lists everything
			// instead of throwing.
			if (searchPatterns == null) searchPatterns = new string[] { "*" };
			foreach (var item in searchPatterns)
			{
				// Cancellation is checked before each pattern's search, so a request made between
				// searches stops the loop before another storage call is issued.
				cancellationToken.ThrowIfCancellationRequested();

				IEnumerable<string> fileNames;

				// A null, empty or whitespace-only pattern is searched as "*", so it matches every
				// file.
				if (string.IsNullOrWhiteSpace(item))
					fileNames = await Storage.GetFileNamesAsync(path, "*", searchOption, cancellationToken).ConfigureAwait(false);
				else
					fileNames = await Storage.GetFileNamesAsync(path, item, searchOption, cancellationToken).ConfigureAwait(false);

				// Results from each pattern are appended in pattern order without removing
				// duplicates, so a name matching two patterns appears twice.
				if (returnValue == null)
					returnValue = fileNames;
				else
					returnValue = returnValue.Concat(fileNames);
			}
			// An empty pattern collection skips the loop and returns null rather than an empty
			// sequence, so callers must check for null.
			return returnValue;
		}
		/// <summary>
		/// Returns all folder names that matches the specified search criteria.
		/// </summary>
		/// <param name="path">
		/// The relative root path to start searching from.
		/// </param>
		/// <param name="searchPatterns">
		/// An array of search patterns, such as * .pdf. The search patterns should not contain a path.
		/// </param>
		/// <param name="searchOption">
		/// One of the SearchOption values that specifies whether the search operation should include only the
		/// current directory or all subdirectories.
		/// </param>
		/// <returns>Returns all folder names that matches the specified search criteria.</returns>
		public async Task<IEnumerable<string>> GetFolderNamesAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption)
		{
			// Passes CancellationToken.None, so this overload cannot be cancelled and inherits the
			// null handling of the overload that takes a token.
			return await GetFolderNamesAsync(path, searchPatterns, searchOption, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Returns all folder names that matches the specified search criteria.
		/// </summary>
		/// <param name="path">
		/// The relative root path to start searching from.
		/// </param>
		/// <param name="searchPatterns">
		/// An array of search patterns, such as * .pdf. The search patterns should not contain a path.
		/// </param>
		/// <param name="searchOption">
		/// One of the SearchOption values that specifies whether the search operation should include only the
		/// current directory or all subdirectories.
		/// </param>
		/// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
		/// <returns>Returns all folder names that matches the specified search criteria.</returns>
		public async Task<IEnumerable<string>> GetFolderNamesAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption, CancellationToken cancellationToken)
		{
			IEnumerable<string> returnValue = null;

			// A null pattern list is treated as a single "*", so a null argument lists every
			// folder instead of throwing.
			if (searchPatterns == null) searchPatterns = new string[] { "*" };
			foreach (var item in searchPatterns)
			{
				// Cancellation is checked before each pattern's search, so a request made between
				// searches stops the loop before another storage call is issued.
				cancellationToken.ThrowIfCancellationRequested();

				IEnumerable<string> fileNames;

				// A null, empty or whitespace-only pattern is searched as "*", so it matches every
				// folder.
				if (string.IsNullOrWhiteSpace(item))
					fileNames = await Storage.GetFolderNamesAsync(path, "*", searchOption, cancellationToken).ConfigureAwait(false);
				else
					fileNames = await Storage.GetFolderNamesAsync(path, item, searchOption, cancellationToken).ConfigureAwait(false);

				// Folder results from each pattern are appended in pattern order without removing
				// duplicates, so a folder matching two patterns appears twice.
				if (returnValue == null)
					returnValue = fileNames;
				else
					returnValue = returnValue.Concat(fileNames);
			}
			// An empty pattern collection skips the loop and returns null rather than an empty
			// sequence.
			return returnValue;

		}
		/// <summary>
		/// Returns all file system entry names that matches the specified search criteria.
		/// </summary>
		/// <param name="path">
		/// The relative root path to start searching from.
		/// </param>
		/// <param name="searchPatterns">
		/// An array of search patterns, such as * .pdf. The search patterns should not contain a path.
		/// </param>
		/// <param name="searchOption">
		/// One of the SearchOption values that specifies whether the search operation should include only the
		/// current directory or all subdirectories.
		/// </param>
		/// <returns>Returns all file system entry names that matches the specified search criteria.</returns>
		public async Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, IEnumerable<string> searchPatterns, SearchOption searchOption)
		{
			// Passes CancellationToken.None, so this overload cannot be cancelled.
			return await GetFileSystemEntryNamesAsync(path, searchPatterns, searchOption, CancellationToken.None).ConfigureAwait(false);
		}
	}
}
