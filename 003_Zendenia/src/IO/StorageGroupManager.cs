using Zendenia.Serialization;

namespace Zendenia.IO
{
	/// <summary>
	/// Represents a group of methods to manage a storage.
	/// </summary>
	public static class StorageGroupManager
	{
		#region Methods

		/// <summary>
		/// Returns the name of a file or folder within the path.
		/// </summary>
		/// <param name="path">The storage path.</param>
		/// <param name="folderDelimiter">The storage folder delimiter string.</param>
		/// <returns>The file or folder name.</returns>
		public static string GetFileSystemEntryName(string path, string folderDelimiter)
		{
			int lastIndexOfFolderDelimiter;

			// Null, empty or whitespace-only paths give an empty name. This is never null.
			if (string.IsNullOrWhiteSpace(path))
				return string.Empty;
			// With no delimiter the path cannot be split, so the whole path is treated as the
			// name.
			if (string.IsNullOrWhiteSpace(folderDelimiter))
				return path;
			// The last delimiter is searched case-insensitively, so a delimiter made of letters
			// matches in either case.
			lastIndexOfFolderDelimiter = path.LastIndexOf(folderDelimiter, System.StringComparison.OrdinalIgnoreCase);
			// Takes everything after the last delimiter. For example, "a/b/c.txt" with "/" gives
			// "c.txt". A path ending in the delimiter gives an empty name.
			if (lastIndexOfFolderDelimiter >= 0)
				return path.Substring(lastIndexOfFolderDelimiter + folderDelimiter.Length, path.Length - lastIndexOfFolderDelimiter - folderDelimiter.Length);
			else
				return path;
		}
		/// <summary>
		/// Returns the relative storage path that doesn't include the specified root path.
		/// </summary>
		/// <param name="path">The storage path.</param>
		/// <param name="rootPath">The starting storage path that will be removed from path.</param>
		/// <param name="folderDelimiter">The storage folder delimiter string.</param>
		/// <returns>The storage path relative to the root path.</returns>
		public static string GetPathWithoutRoot(string path, string rootPath, string folderDelimiter)
		{
			// Null, empty or whitespace-only paths give an empty string. This is never null.
			if (string.IsNullOrWhiteSpace(path))
				return string.Empty;
			// With no root or no delimiter there is nothing to strip, so the path comes back
			// unchanged.
			if (!string.IsNullOrWhiteSpace(rootPath) && !string.IsNullOrWhiteSpace(folderDelimiter))
			{
				// Trailing delimiters are removed from the root before it is compared, so "a/b/"
				// and "a/b" are treated as the same root.
				rootPath = rootPath.TrimEnd(folderDelimiter, System.StringComparison.OrdinalIgnoreCase);
				// A path equal to the root gives an empty relative path, not the root itself. The
				// comparison ignores case.
				if (path.Equals(rootPath, System.StringComparison.OrdinalIgnoreCase))
					path = string.Empty;
				else
					path = path.TrimStart(rootPath + folderDelimiter, System.StringComparison.OrdinalIgnoreCase);
			}
			return path;
		}
		/// <summary>
		/// Copies a file.
		/// </summary>
		/// <param name="sourceStorageManager">The storage manager of the source storage.</param>
		/// <param name="sourcePath">The file path to the location in the source storage.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="destinationPath">The file path to the location in the destination storage.</param>
		public static async System.Threading.Tasks.Task CopyFileAsync(StorageManager sourceStorageManager,
			string sourcePath, StorageManager destinationStorageManager, string destinationPath)
		{
			// Copies with no progress reporting and no way to cancel.
			await CopyFileAsync(sourceStorageManager, sourcePath, destinationStorageManager, destinationPath,
				default(System.IProgress<FileProgress>), System.Threading.CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a file.
		/// </summary>
		/// <param name="sourceStorageManager">The storage manager of the source storage.</param>
		/// <param name="sourcePath">The file path to the location in the source storage.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="destinationPath">The file path to the location in the destination storage.</param>
		/// <param name="progress">A provider for progress updates.</param>
		/// <param name="cancellationToken">A cancellation token.</param>
		public static async System.Threading.Tasks.Task CopyFileAsync(StorageManager sourceStorageManager,
			string sourcePath, StorageManager destinationStorageManager, string destinationPath,
			System.IProgress<FileProgress> progress, System.Threading.CancellationToken cancellationToken)
		{
			// A null buffer size lets the copy choose its size from the two storages' defaults.
			await CopyFileAsync(sourceStorageManager, sourcePath, destinationStorageManager, destinationPath,
				default(int?), progress, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a file.
		/// </summary>
		/// <param name="sourceStorageManager">The storage manager of the source storage.</param>
		/// <param name="sourcePath">The file path to the location in the source storage.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="destinationPath">The file path to the location in the destination storage.</param>
		/// <param name="bufferSize">The buffer size, in bytes, used to copy the file. If null, a optimal size will be used.</param>
		/// <param name="progress">A provider for progress updates.</param>
		/// <param name="cancellationToken">A cancellation token.</param>
		public static async System.Threading.Tasks.Task CopyFileAsync(StorageManager sourceStorageManager,
			string sourcePath, StorageManager destinationStorageManager, string destinationPath,
			int? bufferSize, System.IProgress<FileProgress> progress, System.Threading.CancellationToken cancellationToken)
		{
			// With no explicit size, the larger default of the two storages is used. For example,
			// a destination default of 4096 and a source default of 81920 gives 81920. The storage
			// with the bigger preferred chunk therefore sets the size.
			if (bufferSize == null)
			{
				bufferSize = destinationStorageManager.Storage.DefaultBufferSize;
				if (sourceStorageManager.Storage.DefaultBufferSize > bufferSize)
					bufferSize = sourceStorageManager.Storage.DefaultBufferSize;
			}

			// The source stream is disposed when the copy finishes or fails. Opening with Open and
			// Read means the source must already exist and is never changed.
			using (var sourceStream = await sourceStorageManager.OpenFileAsync(sourcePath,
				FileMode.Open, FileAccess.Read, cancellationToken).ConfigureAwait(false))
			{
				await CopyStreamAsync(sourceStream, destinationStorageManager, destinationPath, bufferSize, progress, cancellationToken).ConfigureAwait(false);
			}
		}
		/// <summary>
		/// Copies a file.
		/// </summary>
		/// <param name="sourceStorageManager">The storage manager of the source storage.</param>
		/// <param name="sourcePath">The file path to the location in the source storage.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="destinationPath">The file path to the location in the destination storage.</param>
		/// <param name="bufferMode">The buffer mode used to copy the file.</param>
		public static async System.Threading.Tasks.Task CopyFileAsync(StorageManager sourceStorageManager,
			string sourcePath, StorageManager destinationStorageManager, string destinationPath,
			Zendenia.IO.BufferMode bufferMode)
		{
			// Copies with no progress reporting and no way to cancel.
			await CopyFileAsync(sourceStorageManager, sourcePath, destinationStorageManager, destinationPath,
				bufferMode, default(System.IProgress<FileProgress>), System.Threading.CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a file.
		/// </summary>
		/// <param name="sourceStorageManager">The storage manager of the source storage.</param>
		/// <param name="sourcePath">The file path to the location in the source storage.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="destinationPath">The file path to the location in the destination storage.</param>
		/// <param name="bufferMode">The buffer mode used to copy the file.</param>
		/// <param name="progress">A provider for progress updates.</param>
		/// <param name="cancellationToken">A cancellation token.</param>
		public static async System.Threading.Tasks.Task CopyFileAsync(StorageManager sourceStorageManager,
			string sourcePath, StorageManager destinationStorageManager, string destinationPath,
			Zendenia.IO.BufferMode bufferMode, System.IProgress<FileProgress> progress, System.Threading.CancellationToken cancellationToken)
		{
			System.IO.Stream sourceStream;

			switch (bufferMode)
			{
				// Only StreamLength opens the source here so the buffer can be sized from the open
				// stream's length. Every other mode falls through to the default-size path.
				case BufferMode.StreamLength:
					using (sourceStream = await sourceStorageManager.OpenFileAsync(sourcePath,
						FileMode.Open, FileAccess.Read, cancellationToken).ConfigureAwait(false))
					{
						await CopyStreamAsync(sourceStream, destinationStorageManager, destinationPath, bufferMode, progress, cancellationToken).ConfigureAwait(false);
					}
					break;
				// Any mode other than StreamLength is handled as "no buffer size given", so the
				// size comes from the larger of the two storages' defaults.
				default:
					// The default case opens the source itself, inside the int? overload.
					await CopyFileAsync(sourceStorageManager, sourcePath, destinationStorageManager, destinationPath,
						default(int?), progress, cancellationToken).ConfigureAwait(false);
					break;
			}
		}
		/// <summary>
		/// Copies a file to a temporary path.
		/// </summary>
		/// <param name="sourceStorageManager">The storage manager of the source storage.</param>
		/// <param name="sourcePath">The file path to the location in the source storage.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <returns>The temporary file path in the destination storage.</returns>
		public static async System.Threading.Tasks.Task<string> CopyFileToTemporaryPathAsync(StorageManager sourceStorageManager,
			string sourcePath, StorageManager destinationStorageManager)
		{
			return await CopyFileToTemporaryPathAsync(sourceStorageManager, sourcePath, destinationStorageManager,
				default(System.IProgress<FileProgress>), System.Threading.CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a file to a temporary path.
		/// </summary>
		/// <param name="sourceStorageManager">The storage manager of the source storage.</param>
		/// <param name="sourcePath">The file path to the location in the source storage.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="progress">A provider for progress updates.</param>
		/// <param name="cancellationToken">A cancellation token.</param>
		/// <returns>The temporary file path in the destination storage.</returns>
		public static async System.Threading.Tasks.Task<string> CopyFileToTemporaryPathAsync(StorageManager sourceStorageManager,
			string sourcePath, StorageManager destinationStorageManager, System.IProgress<FileProgress> progress,
			System.Threading.CancellationToken cancellationToken)
		{
			// The extension is taken from the source path so the temporary file keeps the same
			// file type. A source path with no extension gives a temporary path with none.
			var extension = System.IO.Path.GetExtension(sourcePath);
			var destinationPath = destinationStorageManager.GetTemporaryFilePath(extension);

			await CopyFileAsync(sourceStorageManager, sourcePath, destinationStorageManager, destinationPath,
				progress, cancellationToken).ConfigureAwait(false);
			// The path is only returned after the copy completes. If the copy fails or is
			// cancelled, the exception propagates and the caller never gets the path.
			return destinationPath;
		}
		/// <summary>
		/// Copies a file to a temporary path.
		/// </summary>
		/// <param name="sourceStorageManager">The storage manager of the source storage.</param>
		/// <param name="sourcePath">The file path to the location in the source storage.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="bufferMode">The buffer mode used to copy the file.</param>
		/// <returns>The temporary file path in the destination storage.</returns>
		public static async System.Threading.Tasks.Task<string> CopyFileToTemporaryPathAsync(StorageManager sourceStorageManager,
			string sourcePath, StorageManager destinationStorageManager, Zendenia.IO.BufferMode bufferMode)
		{
			return await CopyFileToTemporaryPathAsync(sourceStorageManager, sourcePath, destinationStorageManager,
				bufferMode, default(System.IProgress<FileProgress>), System.Threading.CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a file to a temporary path.
		/// </summary>
		/// <param name="sourceStorageManager">The storage manager of the source storage.</param>
		/// <param name="sourcePath">The file path to the location in the source storage.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="bufferMode">The buffer mode used to copy the file.</param>
		/// <param name="progress">A provider for progress updates.</param>
		/// <param name="cancellationToken">A cancellation token.</param>
		/// <returns>The temporary file path in the destination storage.</returns>
		public static async System.Threading.Tasks.Task<string> CopyFileToTemporaryPathAsync(StorageManager sourceStorageManager,
			string sourcePath, StorageManager destinationStorageManager, Zendenia.IO.BufferMode bufferMode,
			System.IProgress<FileProgress> progress, System.Threading.CancellationToken cancellationToken)
		{
			var extension = System.IO.Path.GetExtension(sourcePath);
			// The extension is taken from the source path so the temporary file keeps the same
			// file type.
			var destinationPath = destinationStorageManager.GetTemporaryFilePath(extension);

			await CopyFileAsync(sourceStorageManager, sourcePath, destinationStorageManager, destinationPath,
				bufferMode, progress, cancellationToken).ConfigureAwait(false);
			// The path is only returned after the copy completes.
			return destinationPath;
		}
		/// <summary>
		/// Copies a stream to the destination storage.
		/// </summary>
		/// <param name="sourceStream">The source stream.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="destinationPath">The file path to the location in the destination storage.</param>
		/// <param name="bufferSize">The buffer size, in bytes, used to copy to the destination storage. If null, a optimal size will be used.</param>
		public static async System.Threading.Tasks.Task CopyStreamAsync(System.IO.Stream sourceStream,
			StorageManager destinationStorageManager, string destinationPath, int? bufferSize)
		{
			// Copies with no progress reporting and no way to cancel.
			await CopyStreamAsync(sourceStream, destinationStorageManager, destinationPath, bufferSize,
				default(System.IProgress<FileProgress>), System.Threading.CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a stream to the destination storage.
		/// </summary>
		/// <param name="sourceStream">The source stream.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="destinationPath">The file path to the location in the destination storage.</param>
		/// <param name="bufferSize">The buffer size, in bytes, used to copy to the destination storage. If null, a optimal size will be used.</param>
		/// <param name="progress">A provider for progress updates.</param>
		/// <param name="cancellationToken">A cancellation token.</param>
		public static async System.Threading.Tasks.Task CopyStreamAsync(System.IO.Stream sourceStream,
			StorageManager destinationStorageManager, string destinationPath, int? bufferSize,
			System.IProgress<FileProgress> progress, System.Threading.CancellationToken cancellationToken)
		{
			// Unlike the file overload, only the destination default is used here, because a bare
			// stream has no source storage to ask.
			if (bufferSize == null)
				bufferSize = destinationStorageManager.Storage.DefaultBufferSize;
			// The destination storage does the writing, using the chosen buffer size. Progress and
			// cancellation are passed through to it unchanged.
			await destinationStorageManager.WriteStreamAsync(destinationPath, sourceStream, bufferSize.Value, progress, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a stream to the destination storage.
		/// </summary>
		/// <param name="sourceStream">The source stream.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="destinationPath">The file path to the location in the destination storage.</param>
		/// <param name="bufferMode">The buffer mode used to copy the file.</param>
		public static async System.Threading.Tasks.Task CopyStreamAsync(System.IO.Stream sourceStream,
			StorageManager destinationStorageManager, string destinationPath,
			Zendenia.IO.BufferMode bufferMode)
		{
			// Copies with no progress reporting and no way to cancel.
			await CopyStreamAsync(sourceStream, destinationStorageManager, destinationPath,
				bufferMode, default(System.IProgress<FileProgress>), System.Threading.CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a stream to the destination storage.
		/// </summary>
		/// <param name="sourceStream">The source stream.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="destinationPath">The file path to the location in the destination storage.</param>
		/// <param name="bufferMode">The buffer mode used to copy the file.</param>
		/// <param name="progress">A provider for progress updates.</param>
		/// <param name="cancellationToken">A cancellation token.</param>
		public static async System.Threading.Tasks.Task CopyStreamAsync(System.IO.Stream sourceStream,
			StorageManager destinationStorageManager, string destinationPath,
			Zendenia.IO.BufferMode bufferMode, System.IProgress<FileProgress> progress, System.Threading.CancellationToken cancellationToken)
		{
			int bufferSize;

			switch (bufferMode)
			{
				case BufferMode.StreamLength:
					// Casts the source length to int, so the whole stream is copied in one buffer.
					// This needs a stream that supports Length. An empty stream, or one longer than
					// int.MaxValue bytes, uses the destination storage's default size instead.
					if (sourceStream.Length > 0 && sourceStream.Length <= int.MaxValue)
						bufferSize = (int)sourceStream.Length;
					else
						bufferSize = destinationStorageManager.Storage.DefaultBufferSize;
					break;
				default:
					// Modes other than StreamLength use only the destination storage's default
					// size.
					bufferSize = destinationStorageManager.Storage.DefaultBufferSize;
					break;
			}
			// The destination storage does the actual writing. Progress and cancellation are
			// passed through to it unchanged.
			await destinationStorageManager.WriteStreamAsync(destinationPath, sourceStream, bufferSize, progress, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a stream to a temporary path in the destination storage.
		/// </summary>
		/// <param name="sourceStream">The source stream.</param>
		/// <param name="extension">The file extension.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <returns>The temporary file path in the destination storage.</returns>
		public static async System.Threading.Tasks.Task<string> CopyStreamToTemporaryPathAsync(System.IO.Stream sourceStream,
			string extension, StorageManager destinationStorageManager)
		{
			return await CopyStreamToTemporaryPathAsync(sourceStream, extension, destinationStorageManager,
				default(System.IProgress<FileProgress>), System.Threading.CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Copies a stream to a temporary path in the destination storage.
		/// </summary>
		/// <param name="sourceStream">The source stream.</param>
		/// <param name="extension">The file extension.</param>
		/// <param name="destinationStorageManager">The storage manager of the destination storage.</param>
		/// <param name="progress">A provider for progress updates.</param>
		/// <param name="cancellationToken">A cancellation token.</param>
		/// <returns>The temporary file path in the destination storage.</returns>
		public static async System.Threading.Tasks.Task<string> CopyStreamToTemporaryPathAsync(System.IO.Stream sourceStream,
			string extension, StorageManager destinationStorageManager, System.IProgress<FileProgress> progress,
			System.Threading.CancellationToken cancellationToken)
		{
			// The caller supplies the extension, because a stream carries no file name to take it
			// from.
			var destinationPath = destinationStorageManager.GetTemporaryFilePath(extension);

			// A null buffer size makes CopyStreamAsync use the destination storage's default
			// buffer size.
			await CopyStreamAsync(sourceStream, destinationStorageManager, destinationPath, default(int?),
				progress, cancellationToken).ConfigureAwait(false);
			return destinationPath;
		}
		/// <summary>
		/// Creates a storage manager instance.
		/// </summary>
		/// <param name="factoryTypeName">The storage factory type name.</param>
		/// <param name="context">The configuration context.</param>
		/// <returns>A storage manager instance.</returns>
		public static async System.Threading.Tasks.Task<StorageManager> CreateStorageManagerAsync(string factoryTypeName, string context)
		{
			var instanceItem = new Zendenia.Reflection.InstanceItem()
			{
				FactoryTypeName = factoryTypeName,
				Context = context,
			};
			// The factory type is resolved by name through the current system context. A failed
			// resolution shows up as a null storage.
			var storage = await SystemContext.Current.CodeManager.CreateInstanceAsync<Zendenia.IO.IStorage>(instanceItem).ConfigureAwait(false);

			// Returns null instead of throwing when no storage was created, so callers must check
			// the result.
			if (storage != null)
				return new StorageManager(storage);
			else
				return null;
		}
		#endregion
	}
}
