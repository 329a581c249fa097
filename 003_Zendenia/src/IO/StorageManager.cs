namespace Zendenia.IO
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1125:UseShorthandForNullableTypes", Justification = "Cannot be a portable library.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1623:PropertySummaryDocumentationMustMatchAccessors", Justification = "Not used documentation.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1129:DoNotUseDefaultValueTypeConstructor", Justification = "Needed for better readability.")]
	public partial class StorageManager
	{
		#region Declarations

		#region Constants

		/// <summary>
		/// Matches every entry; used when a caller supplies no search pattern.
		/// </summary>
		internal const string DefaultSearchPattern = "*";

		#endregion

		#region Properties

		/// <summary>
		/// Every member except OpenFileStreamReader and the stream overload of ReadAllBytesAsync
		/// with progress delegates here. It must be set before use, because a null value fails on
		/// the first call.
		/// </summary>
		public IStorage Storage { get; set; }

		#endregion

		#region Methods

		#region IStorageManager

		public string Combine(params string[] paths)
		{
			return this.Storage.Combine(paths);
		}

		/// <summary>
		/// Splits on the backend's FolderDelimiter rather than the local platform separator, so
		/// names are taken correctly for storages that use a different delimiter.
		/// </summary>
		public string GetFileSystemEntryName(string path)
		{
			return StorageGroupManager.GetFileSystemEntryName(path, this.Storage.FolderDelimiter);
		}

		public string GetFolderPath(FolderType folder)
		{
			return this.Storage.GetFolderPath(folder);
		}

		/// <summary>
		/// Passes null so the random extension from GetRandomFileName is kept.
		/// </summary>
		public string GetTemporaryFilePath()
		{
			return this.GetTemporaryFilePath(null);
		}

		/// <summary>
		/// Builds a fresh name in the temporary application data folder on every call. The file
		/// itself is never created, so two calls can in rare cases return the same path if random
		/// names collide.
		/// </summary>
		public string GetTemporaryFilePath(string extension)
		{
			var result = this.GetFolderPath(FolderType.TemporaryApplicationData);
			// GetRandomFileName already returns a name with an extension, for example
			// "abcd1234.xyz". It is appended through GetPath so the backend's own path rules apply
			// rather than the local platform's separators.
			result = this.GetPath(result, System.IO.Path.GetRandomFileName());
			// ChangeExtension replaces the random extension instead of appending to it, so
			// "abcd1234.xyz" with "txt" becomes "abcd1234.txt". A null, empty or whitespace
			// extension keeps the random one.
			if (!string.IsNullOrWhiteSpace(extension)) result = System.IO.Path.ChangeExtension(result, extension);
			return result;
		}

		public string GetPath(string path)
		{
			return this.Storage.GetPath(path);
		}

		public string GetStoragePath(string path)
		{
			return this.Storage.GetStoragePath(path);
		}

		#endregion

		#region IStorageAsync

		/// <summary>
		/// The async members below only forward to Storage and await its result. Their behaviour on
		/// missing paths, existing items and cancellation is whatever the backend implements.
		/// </summary>
		public async System.Threading.Tasks.Task<bool> CreateFolderAsync(string path)
		{
			return await this.Storage.CreateFolderAsync(path);
		}

		public async System.Threading.Tasks.Task<bool> CreateFolderAsync(string path, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.CreateFolderAsync(path, cancellationToken);
		}

		public async System.Threading.Tasks.Task<bool> DeleteFileAsync(string path)
		{
			return await this.Storage.DeleteFileAsync(path);
		}

		public async System.Threading.Tasks.Task<bool> DeleteFileAsync(string path, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.DeleteFileAsync(path, cancellationToken);
		}

		public async System.Threading.Tasks.Task<bool> DeleteFolderAsync(string path, bool recursive)
		{
			return await this.Storage.DeleteFolderAsync(path, recursive);
		}

		public async System.Threading.Tasks.Task<bool> DeleteFolderAsync(string path, bool recursive, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.DeleteFolderAsync(path, recursive, cancellationToken);
		}

		public async System.Threading.Tasks.Task<bool> FileExistsAsync(string path)
		{
			return await this.Storage.FileExistsAsync(path);
		}

		public async System.Threading.Tasks.Task<bool> FileExistsAsync(string path, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.FileExistsAsync(path, cancellationToken);
		}

		public async System.Threading.Tasks.Task<bool> FolderExistsAsync(string path)
		{
			return await this.Storage.FolderExistsAsync(path);
		}

		public async System.Threading.Tasks.Task<bool> FolderExistsAsync(string path, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.FolderExistsAsync(path, cancellationToken);
		}

		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetFileNamesAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption)
		{
			return await this.Storage.GetFileNamesAsync(path, searchPatterns, searchOption);
		}

		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetFileNamesAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.GetFileNamesAsync(path, searchPatterns, searchOption, cancellationToken);
		}

		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetFolderNamesAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption)
		{
			return await this.Storage.GetFolderNamesAsync(path, searchPatterns, searchOption);
		}

		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetFolderNamesAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.GetFolderNamesAsync(path, searchPatterns, searchOption, cancellationToken);
		}

		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption)
		{
			return await this.Storage.GetFileSystemEntryNamesAsync(path, searchPatterns, searchOption);
		}

		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.GetFileSystemEntryNamesAsync(path, searchPatterns, searchOption, cancellationToken);
		}

		public async System.Threading.Tasks.Task<File> GetFileAsync(string path, bool loadFileDetails)
		{
			return await this.Storage.GetFileAsync(path, loadFileDetails);
		}

		public async System.Threading.Tasks.Task<File> GetFileAsync(string path, bool loadFileDetails, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.GetFileAsync(path, loadFileDetails, cancellationToken);
		}

		public async System.Threading.Tasks.Task<FileCollection> GetFilesAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption, bool loadFileDetails)
		{
			return await this.Storage.GetFilesAsync(path, searchPatterns, searchOption, loadFileDetails);
		}

		public async System.Threading.Tasks.Task<FileCollection> GetFilesAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption, bool loadFileDetails, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.GetFilesAsync(path, searchPatterns, searchOption, loadFileDetails, cancellationToken);
		}

		public async System.Threading.Tasks.Task<Folder> GetFolderAsync(string path, bool loadFolderDetails)
		{
			return await this.Storage.GetFolderAsync(path, loadFolderDetails);
		}

		public async System.Threading.Tasks.Task<Folder> GetFolderAsync(string path, bool loadFolderDetails, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.GetFolderAsync(path, loadFolderDetails, cancellationToken);
		}

		public async System.Threading.Tasks.Task<FolderCollection> GetFoldersAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption, bool loadFolderDetails)
		{
			return await this.Storage.GetFoldersAsync(path, searchPatterns, searchOption, loadFolderDetails);
		}

		public async System.Threading.Tasks.Task<FolderCollection> GetFoldersAsync(string path, System.Collections.Generic.IEnumerable<string> searchPatterns, SearchOption searchOption, bool loadFolderDetails, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.GetFoldersAsync(path, searchPatterns, searchOption, loadFolderDetails, cancellationToken);
		}

		public async System.Threading.Tasks.Task<System.IO.Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
		{
			return await this.Storage.OpenFileAsync(path, mode, access);
		}

		public async System.Threading.Tasks.Task<System.IO.Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.OpenFileAsync(path, mode, access, cancellationToken);
		}

		/// <summary>
		/// Unlike the other members, this builds the reader locally instead of going through
		/// Storage. The final false means disposing the reader also disposes the given stream, so
		/// the caller must not reuse the stream afterwards.
		/// </summary>
		public System.IO.StreamReader OpenFileStreamReader(System.IO.Stream stream, System.Text.Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize)
		{
			return new System.IO.StreamReader(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize, false);
		}

		public async System.Threading.Tasks.Task<System.IO.StreamReader> OpenFileStreamReaderAsync(string path)
		{
			return await this.Storage.OpenFileStreamReaderAsync(path);
		}

		public async System.Threading.Tasks.Task<System.IO.StreamReader> OpenFileStreamReaderAsync(string path, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.OpenFileStreamReaderAsync(path, cancellationToken);
		}

		public async System.Threading.Tasks.Task<System.IO.StreamReader> OpenFileStreamReaderAsync(string path, System.Text.Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize)
		{
			return await this.Storage.OpenFileStreamReaderAsync(path, encoding, detectEncodingFromByteOrderMarks, bufferSize);
		}

		public async System.Threading.Tasks.Task<System.IO.StreamReader> OpenFileStreamReaderAsync(string path, System.Text.Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.OpenFileStreamReaderAsync(path, encoding, detectEncodingFromByteOrderMarks, bufferSize, cancellationToken);
		}

		public async System.Threading.Tasks.Task<System.IO.StreamWriter> OpenFileStreamWriterAsync(string path)
		{
			return await this.Storage.OpenFileStreamWriterAsync(path);
		}

		public async System.Threading.Tasks.Task<System.IO.StreamWriter> OpenFileStreamWriterAsync(string path, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.OpenFileStreamWriterAsync(path, cancellationToken);
		}

		public async System.Threading.Tasks.Task<System.IO.StreamWriter> OpenFileStreamWriterAsync(string path, System.Text.Encoding encoding, int bufferSize)
		{
			return await this.Storage.OpenFileStreamWriterAsync(path, encoding, bufferSize);
		}

		public async System.Threading.Tasks.Task<System.IO.StreamWriter> OpenFileStreamWriterAsync(string path, System.Text.Encoding encoding, int bufferSize, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.OpenFileStreamWriterAsync(path, encoding, bufferSize, cancellationToken);
		}

		public async System.Threading.Tasks.Task<byte[]> ReadAllBytesAsync(string path)
		{
			return await this.Storage.ReadAllBytesAsync(path);
		}

		public async System.Threading.Tasks.Task<byte[]> ReadAllBytesAsync(string path, int bufferSize)
		{
			return await this.Storage.ReadAllBytesAsync(path, bufferSize);
		}

		public async System.Threading.Tasks.Task<byte[]> ReadAllBytesAsync(string path, int bufferSize, System.IProgress<FileProgress> progress, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.ReadAllBytesAsync(path, bufferSize, progress, cancellationToken);
		}

		/// <summary>
		/// Unlike the four-argument stream overload, this one and the two-argument one go to the
		/// backend, so reading a stream can behave differently depending on which overload is
		/// called.
		/// </summary>
		public async System.Threading.Tasks.Task<byte[]> ReadAllBytesAsync(System.IO.Stream stream)
		{
			return await this.Storage.ReadAllBytesAsync(stream);
		}

		public async System.Threading.Tasks.Task<byte[]> ReadAllBytesAsync(System.IO.Stream stream, int bufferSize)
		{
			return await this.Storage.ReadAllBytesAsync(stream, bufferSize);
		}

		/// <summary>
		/// Buffers the whole stream in memory before returning, so memory use grows with the stream
		/// length. The progress argument is accepted but never reported to, and cancellation only
		/// reaches the copy itself. Copying starts at the stream's current position, so a caller
		/// that has already read part of it gets only the remainder.
		/// </summary>
		public async System.Threading.Tasks.Task<byte[]> ReadAllBytesAsync(System.IO.Stream stream, int bufferSize, System.IProgress<FileProgress> progress, System.Threading.CancellationToken cancellationToken)
		{
			using (var memoryStream = new System.IO.MemoryStream())
			{
				// The stream is left open; the caller still owns it and must dispose it. A
				// cancelled token surfaces as an exception from this await, and no partial array
				// is returned.
				await stream.CopyToAsync(memoryStream, bufferSize, cancellationToken);
				// ToArray copies only the bytes written, not the MemoryStream's spare capacity, so
				// an empty stream yields a zero-length array rather than null.
				return memoryStream.ToArray();
			}
		}

		#endregion

		#endregion

		#endregion
	}
}
