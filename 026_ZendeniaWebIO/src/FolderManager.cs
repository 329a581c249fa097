/*
 * Performs folder operations on the storage resolved from a store id through
 * SystemContext.Current.FileSystemContext. It follows the same pattern as the file operations but
 * has no hooks. Each method makes the matching storage call and turns any returned full names or
 * names into storage paths with GetStoragePath. Bool results pass through unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zendenia.IO;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// Does the folder operations of the routes in the storage of the named store. Paths are
	/// storage paths, relative to the store's root, and so are the names and items returned.
	/// </summary>
	public class FolderManager
	{
		#region Methods

		public async Task<bool> CreateFolderAsync(string storeId, string path, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			// The path goes to the storage as given; the storage decides the result.
			return await storage.CreateFolderAsync(path, cancellationToken);
		}
		public async Task<bool> DeleteFolderAsync(string storeId, string path, bool recursive, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			// recursive is passed through unchanged; the storage decides what a non-empty folder
			// does without it.
			return await storage.DeleteFolderAsync(path, recursive, cancellationToken);
		}
		public async Task<bool> FolderExistsAsync(string storeId, string path, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			return await storage.FolderExistsAsync(path, cancellationToken);
		}
		/// <summary>
		/// A missing folder gives null.
		/// </summary>
		public async Task<Folder> GetItemAsync(string storeId, string path, bool loadDetails, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			var folder = await storage.GetFolderAsync(path, loadDetails, cancellationToken);
			// Only a found folder has its FullName rewritten; null passes straight through.
			if (folder != null)
				folder.FullName = storage.GetStoragePath(folder.FullName);
			return folder;
		}
		public async Task<IEnumerable<Folder>> GetItemsAsync(string storeId, string path, string searchPattern, SearchOption searchOption, bool loadDetails, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			var folders = await storage.GetFoldersAsync(path, searchPattern, searchOption, loadDetails, cancellationToken);
			// FullName is rewritten in place on the storage's items, and that same collection is
			// returned.
			foreach (var folder in folders)
				folder.FullName = storage.GetStoragePath(folder.FullName);
			return folders;
		}
		public async Task<IEnumerable<string>> GetNamesAsync(string storeId, string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			var names = await storage.GetFolderNamesAsync(path, searchPattern, searchOption, cancellationToken);
			// ToList converts the names now, so the caller gets a list it can enumerate
			// repeatedly.
			return names.Select(o => storage.GetStoragePath(o)).ToList();
		}
		public async Task<bool> MoveFolderAsync(string storeId, string sourcePath, string destinationPath, bool deleteExisting, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			// Both paths go to the storage as given, and the bool is returned unchanged.
			return await storage.MoveFolderAsync(sourcePath, destinationPath, deleteExisting, cancellationToken);
		}

		#endregion
	}
}
