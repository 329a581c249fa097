/*
 * Gives callers one object for path handling and asynchronous file and folder operations by
 * forwarding almost every call to the IStorage held in Storage. Path helpers return strings built
 * by the backend, so separators and roots follow its rules rather than the local platform's. Async
 * overloads without a token pass CancellationToken.None. The single-pattern listing methods wrap
 * their pattern in a one-element array and call the array overload. Storage must be set before any
 * member is used, since no member checks it for null.
 */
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
		/// A lone asterisk, the wildcard that matches any entry name in search patterns.
		/// </summary>
		internal const string DefaultSearchPattern = "*";

		#endregion

		#region Properties

		/// <summary>
		/// Settable after construction, so replacing it redirects every later call to the new
		/// backend. Each call reads it once when it starts.
		/// </summary>
		public IStorage Storage { get; set; }

		#endregion

		#region Constructors

		public StorageManager(IStorage storage)
		{
			this.Storage = storage;
		}

		#endregion

		#region Methods

		#region IStorageManager

		public string Combine(params string[] paths)
		{
			return this.Storage.Combine(paths);
		}

		public string GetFileSystemEntryName(string path)
		{
			// Passes the backend's FolderDelimiter so the name is split out with the separator
			// that backend uses, not the local one.
			return StorageGroupManager.GetFileSystemEntryName(path, this.Storage.FolderDelimiter);
		}

		public string GetFolderPath(FolderType folder)
		{
			return this.Storage.GetFolderPath(folder);
		}

		public string GetTemporaryFilePath()
		{
			// Null skips the extension change, so the name keeps the random extension from
			// GetRandomFileName.
			return this.GetTemporaryFilePath(null);
		}

		public string GetTemporaryFilePath(string extension)
		{
			var result = this.GetFolderPath(FolderType.TemporaryApplicationData);
			// GetRandomFileName already returns a name with an extension, for example
			// "abcd1234.xyz". It is appended through Combine so the backend's own path rules apply
			// rather than the local platform's separators.
			result = this.Combine(result, System.IO.Path.GetRandomFileName());
			// Blank or whitespace-only extensions are ignored. Otherwise ChangeExtension swaps out
			// the random extension: with "tmp", "abcd1234.xyz" becomes "abcd1234.tmp", and a
			// leading dot in the argument is optional.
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

		public async System.Threading.Tasks.Task<bool> CreateFolderAsync(string path)
		{
			// CancellationToken.None makes this overload impossible to cancel once started.
			return await this.Storage.CreateFolderAsync(path, System.Threading.CancellationToken.None);
		}

		public async System.Threading.Tasks.Task<bool> CreateFolderAsync(string path, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.CreateFolderAsync(path, cancellationToken);
		}

		public async System.Threading.Tasks.Task<bool> DeleteFileAsync(string path)
		{
			return await this.Storage.DeleteFileAsync(path, System.Threading.CancellationToken.None);
		}

		public async System.Threading.Tasks.Task<bool> DeleteFileAsync(string path, System.Threading.CancellationToken cancellationToken)
		{
			return await this.Storage.DeleteFileAsync(path, cancellationToken);
		}

		public async System.Threading.Tasks.Task<bool> DeleteFolderAsync(string path, bool recursive)
		{
			return await this.Storage.DeleteFolderAsync(path, recursive, System.Threading.CancellationToken.None);
		}

		public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, string searchPattern, SearchOption searchOption, System.Threading.CancellationToken cancellationToken)
		{
			// ConfigureAwait(false) lets the continuation run without returning to the caller's
			// synchronization context.
			return await this.Storage.GetFileSystemEntryNamesAsync(path, searchPattern, searchOption, cancellationToken).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<FileCollection> GetFilesAsync(string path, string searchPattern, SearchOption searchOption, bool loadFileDetails, System.Threading.CancellationToken cancellationToken)
		{
			// Wraps the single pattern in a one-element array so one overload does the listing. A
			// null pattern becomes an array holding null.
			return await this.GetFilesAsync(path, new[] { searchPattern }, searchOption, loadFileDetails, cancellationToken).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<FolderCollection> GetFoldersAsync(string path, string searchPattern, SearchOption searchOption, bool loadFolderDetails, System.Threading.CancellationToken cancellationToken)
		{
			return await this.GetFoldersAsync(path, new[] { searchPattern }, searchOption, loadFolderDetails, cancellationToken).ConfigureAwait(false);
		}

		public System.IO.StreamReader OpenFileStreamReader(System.IO.Stream stream, System.Text.Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize)
		{
			// The final false is leaveOpen, so disposing the reader also disposes the stream
			// passed in. The caller hands over ownership of that stream.
			return new System.IO.StreamReader(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize, false);
		}

		#endregion

		#endregion

		#endregion
	}
}
