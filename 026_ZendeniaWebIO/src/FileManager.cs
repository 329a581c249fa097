/*
 * Each operation resolves the storage of a store id through
 * SystemContext.Current.FileSystemContext and runs the matching storage call. Any full names that
 * come back are turned into storage paths with GetStoragePath before they are returned. Only
 * opening and flushing consult Strategy. Opening runs the before hook, which can stop the open by
 * setting context.Cancel, then the storage open, then the after hook. Flushing runs only the
 * hooks, before then after. One OpenFileContext carries Cancel from a before hook to the step that
 * follows it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zendenia.IO.Data;
using Zendenia.Web.IO.Data;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// Does the file operations of the routes in the storage of the named store. Paths are storage
	/// paths, relative to the store's root, and so are the names and items returned.
	/// </summary>
	public class FileManager
	{
		#region Properties

		/// <summary>Gets or sets the hooks around opening and flushing a file; null for none.</summary>
		public IFileManagerStrategy Strategy { get; set; }

		#endregion
		#region Methods

		public async Task<string> CombineAsync(string storeId, string path1, string path2)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			// Combine works on the storage's own path form. Its result is turned back into a
			// storage path, so the caller gets paths in the same form it sent.
			return storage.GetStoragePath(storage.Combine(path1, path2));
		}
		public async Task<bool> CopyFileAsync(string storeId, string sourcePath, string destinationPath, bool deleteExisting, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			// Paths go to the storage as given. Only a bool comes back, so nothing needs
			// converting.
			return await storage.CopyFileAsync(sourcePath, destinationPath, deleteExisting, cancellationToken);
		}
		public async Task<bool> DeleteFileAsync(string storeId, string path, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			return await storage.DeleteFileAsync(path, cancellationToken);
		}
		public async Task<bool> FileExistsAsync(string storeId, string path, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			return await storage.FileExistsAsync(path, cancellationToken);
		}
		/// <summary>
		/// Runs the strategy's flush hooks; the bytes are already in the storage.
		/// </summary>
		public async Task FlushAsync(string storeId, OpenFileContext context, CancellationToken cancellationToken)
		{
			// GetStore is used instead of GetStorageAsync because the hooks take the store itself,
			// and flushing never touches the storage.
			var store = SystemContext.Current.FileSystemContext.GetStore(storeId);
			if (this.Strategy == null)
				return;
			await this.Strategy.OnBeforeFlushAsync(store, context, cancellationToken);
			// Cancel set by the before hook only skips the after hook. Unlike OpenFileAsync, no
			// exception is thrown, so the caller sees a normal completion.
			if (!context.Cancel)
				await this.Strategy.OnAfterFlushAsync(store, context, cancellationToken);
		}
		/// <summary>
		/// A missing file gives null.
		/// </summary>
		public async Task<Zendenia.IO.File> GetFileAsync(string storeId, GetItemContext context, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			var file = await storage.GetFileAsync(context.Path, context.LoadDetails, cancellationToken);
			// Only a found file has its FullName rewritten; null passes straight through.
			if (file != null)
				file.FullName = storage.GetStoragePath(file.FullName);
			return file;
		}
		public async Task<IEnumerable<string>> GetFileNamesAsync(string storeId, GetNamesContext context, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			var names = await storage.GetFileNamesAsync(context.Path, context.SearchPattern, context.SearchOption, cancellationToken);
			// ToList runs GetStoragePath now, so the caller gets converted names however often it
			// enumerates them.
			return names.Select(o => storage.GetStoragePath(o)).ToList();
		}
		public async Task<IEnumerable<Zendenia.IO.File>> GetFilesAsync(string storeId, GetItemsContext context, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			var files = await storage.GetFilesAsync(context.Path, context.SearchPattern, context.SearchOption, context.LoadDetails, cancellationToken);
			// The storage's own items are changed in place, and that same collection is returned.
			foreach (var file in files)
				file.FullName = storage.GetStoragePath(file.FullName);
			return files;
		}
		public async Task<bool> MoveFileAsync(string storeId, string sourcePath, string destinationPath, bool deleteExisting, CancellationToken cancellationToken)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			return await storage.MoveFileAsync(sourcePath, destinationPath, deleteExisting, cancellationToken);
		}
		/// <summary>
		/// Opens the file between the strategy's open hooks; a strategy that sets Cancel stops the open.
		/// </summary>
		public async Task<Stream> OpenFileAsync(string storeId, OpenFileContext context, Zendenia.IO.FileMode mode, Zendenia.IO.FileAccess access, CancellationToken cancellationToken)
		{
			var store = SystemContext.Current.FileSystemContext.GetStore(storeId);
			if (this.Strategy != null)
			{
				// The hook runs before the storage reads context.Path, so anything it changes in
				// the context takes effect for this open.
				await this.Strategy.OnBeforeOpenFileAsync(store, context, mode, access, cancellationToken);
				// A cancelled open throws OperationCanceledException instead of returning null,
				// and the storage is never called.
				if (context.Cancel)
					throw new OperationCanceledException();
			}
			// The store found above is passed in, so the id is not looked up a second time.
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(store);
			var stream = await storage.OpenFileAsync(context.Path, mode, access, cancellationToken);
			// If the storage open throws, the after hook does not run. The returned stream is
			// open, and disposing it is up to the caller.
			if (this.Strategy != null)
				await this.Strategy.OnAfterOpenFileAsync(store, context, mode, access, cancellationToken);
			return stream;
		}

		#endregion
	}
}
