using Zendenia.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Zendenia;
using Zendenia.Net;
using Zendenia.Net.Mime;
using Zendenia.Serialization;
using Zendenia.IO.Data;
using Zendenia.IO.Security;

namespace Zendenia.IO
{
	/// <summary>
	/// A client that acceses remote files.
	/// </summary>
	public class NetFileSystem : IStorage
	{
		// Fields
		#region

		private IAuthenticationStrategy _AuthenticationStrategy;
		private INetFileSystemStrategy _NetFileSystemStrategy;
		private string _BaseAddress;
		private int? _DefaultBufferSize;
		private string _StoreId;

		#endregion

		// Properties
		#region

		/// <summary>
		/// Indicates whether the HTTP protocol POST should be used when the web API calls are accessed.
		/// </summary>
		public bool UsePost { get; set; }

		/// <summary>
		/// Gets or sets an object that adds authentication to HTTP requests.
		/// </summary>
		public IAuthenticationStrategy AuthenticationStrategy
		{
			// A local value takes precedence; null falls back to the shared context, so a new
			// instance follows that context until it is set.
			get
			{
				if (_AuthenticationStrategy != null)
					return _AuthenticationStrategy;
				return NetSystemContext.Current.AuthenticationStrategy;
			}
			set
			{
				_AuthenticationStrategy = value;
			}
		}

		/// <summary>
		/// Gets or sets an object that defines how the NetFileSystem should work.
		/// </summary>
		public INetFileSystemStrategy NetFileSystemStrategy
		{
			get
			{
				if (_NetFileSystemStrategy != null)
					return _NetFileSystemStrategy;
				return NetSystemContext.Current.NetFileSystemStrategy;
			}
			set
			{
				_NetFileSystemStrategy = value;
			}
		}

		/// <summary>
		/// Gets or sets a base address that replaces the root component of the web API URI.
		/// </summary>
		public string BaseAddress
		{
			// A blank value, not only null, falls back to the context. StoreId follows the same
			// rule.
			get
			{
				if (!string.IsNullOrWhiteSpace(_BaseAddress))
					return _BaseAddress;
				return NetSystemContext.Current.BaseAddress;
			}
			set
			{
				_BaseAddress = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of bytes to buffer when copy a stream.
		/// </summary>
		public int DefaultBufferSize
		{
			get
			{
				if (_DefaultBufferSize.HasValue)
					return _DefaultBufferSize.Value;
				return NetSystemContext.Current.DefaultBufferSize;
			}
			// Any value below 1 clears the local setting, so the getter falls back to the context
			// value.
			set
			{
				if (value < 1)
					_DefaultBufferSize = null;
				else
					_DefaultBufferSize = value;
			}
		}

		/// <summary>
		/// Gets or sets a string that is appended to the base path when an URI is created.
		/// </summary>
		public string StoreId
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(_StoreId))
					return _StoreId;
				return NetSystemContext.Current.StoreId;
			}
			set
			{
				_StoreId = value;
			}
		}

		/// <summary>
		/// Gets a character, string, or regular expression pattern used to delimit path components in the underlying file system.
		/// </summary>
		public string FolderDelimiter { get { return "/"; } }

		#endregion

		// Methods
		#region

		/// <summary>
		/// Returns a string that concatenates an array of component paths.
		/// </summary>
		/// <param name="paths">A list of component paths to be combined.</param>
		public string Combine(params string[] paths)
		{
			if (paths == null)
				return null;
			var builder = new StringBuilder();
			foreach (var path in paths)
			{
				if (builder.Length > 0)
					builder.Append(FolderDelimiter);
				builder.Append(path.Trim(FolderDelimiter, StringComparison.Ordinal));
			}
			// Converting after joining means every part, in either form, ends up with "/" as its
			// delimiter.
			return builder.ToString().Replace(@"\", FolderDelimiter);
		}

		#region Paths and Folders

		/// <summary>
		/// Gets a folder path that is used in the underlying file system.
		/// </summary>
		/// <returns>The absolute path of a file system folder.</returns>
		/// <param name="folder">The folder type to get.</param>
		public string GetFolderPath(FolderType folder)
		{
			switch (folder)
			{
				// Every type except TemporaryApplicationData maps to the empty path,
				// that is the store root. Values not listed here throw.
				case FolderType.LocalApplicationData:
					return @"";
				case FolderType.RoamingApplicationData:
					return @"";
				case FolderType.TemporaryApplicationData:
					return @"Temp";
				case FolderType.MyDocuments:
				case FolderType.MyPictures:
				case FolderType.Desktop:
					return @"";
				default:
					throw new ArgumentException("folder");
			}
		}

		/// <summary>
		/// Gets a physical file system path that is created from the specified path component.
		/// </summary>
		/// <returns>The absolute file system path.</returns>
		/// <param name="path">The path component to be expanded.</param>
		public string GetPath(string path)
		{
			return GetPath(path, Security.ResourceType.File, FileSystemOperation.Read);
		}

		/// <summary>
		/// Gets a web address that is created from the specified path component.
		/// </summary>
		/// <remarks>
		/// If the specified path is a web address, the method will just return the path.
		/// If the BaseAddress property is null or blank, the NetSystemContext.GetWebAddress method is used to create an URI.
		/// </remarks>
		/// <returns>The relative URI.</returns>
		/// <param name="path">A path which will be added to the StoreId of the current instance.</param>
		/// <param name="resource">A value that indicates the resource to be accessed.</param>
		/// <param name="action">A value that indicates the operation to be performed on the file system.</param>
		public string GetPath(string path, ResourceType resource, FileSystemOperation action)
		{
			if (path != null)
				path = path.Replace(@"\", FolderDelimiter);
			if (string.IsNullOrWhiteSpace(BaseAddress))
				return NetSystemContext.Current.GetWebAddress(NetFileSystemStrategy, resource, action, HttpMethod.Get, StoreId, path);
			if (string.IsNullOrWhiteSpace(path))
				return $"{BaseAddress.Trim('/')}/{NetSystemContext.Current.GetWebAddress(NetFileSystemStrategy, resource, action, HttpMethod.Get, StoreId)}";
			if (path.StartsWith(BaseAddress, StringComparison.OrdinalIgnoreCase))
				return path;
			return $"{BaseAddress.Trim('/')}/{NetSystemContext.Current.GetWebAddress(NetFileSystemStrategy, resource, action, HttpMethod.Get, StoreId, path)}";
		}

		/// <summary>
		/// Gets a path that is passed to a storage strategy when an operation is performed in the underlying storage.
		/// </summary>
		/// <returns>The path to be used in a storage provider.</returns>
		/// <param name="path">The path to be transformed.</param>
		public string GetStoragePath(string path)
		{
			if (path != null)
				path = path.Replace(@"\", FolderDelimiter);
			// Names and FullNames come back as the addresses of GetPath; the storage path follows them.
			foreach (var address in new[] { GetPath(null), GetPath("true", ResourceType.Folder, FileSystemOperation.GetItem), GetPath(null, ResourceType.FileSystemEntry, FileSystemOperation.Read) })
				path = StorageGroupManager.GetPathWithoutRoot(path, address, FolderDelimiter);
			path = StorageGroupManager.GetPathWithoutRoot(path, BaseAddress, FolderDelimiter);
			return path;
		}

		#endregion

		#region Folders

		/// <summary>
		/// Creates a folder asynchronously.
		/// </summary>
		public async Task<bool> CreateFolderAsync(string path, CancellationToken cancellationToken)
		{
			path = GetStoragePath(path);
			var item = new Data.ItemContext() { Path = path };
			return await DoActionAsync<bool>(ResourceType.Folder, FileSystemOperation.Create, item, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Deletes a file asynchronously.
		/// </summary>
		public async Task<bool> DeleteFileAsync(string path, CancellationToken cancellationToken)
		{
			path = GetStoragePath(path);
			var item = new Data.ItemContext() { Path = path };
			return await DoActionAsync<bool>(ResourceType.File, FileSystemOperation.Delete, item, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Deletes a folder asynchronously.
		/// </summary>
		public async Task<bool> DeleteFolderAsync(string path, bool recursive, CancellationToken cancellationToken)
		{
			path = GetStoragePath(path);
			var item = new Data.DeleteItemContext() { Path = path, Recursive = recursive };
			return await DoActionAsync<bool>(ResourceType.Folder, FileSystemOperation.Delete, item, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Checks if a specified file exists in the underlying file system asynchronously.
		/// </summary>
		public async Task<bool> FileExistsAsync(string path, CancellationToken cancellationToken) 
		{
			// The strategy may answer without a request; a null answer means it has no opinion,
			// and the service is asked instead. The strategy receives the raw path, before
			// GetStoragePath is applied.
			if (NetFileSystemStrategy != null)
			{
				var result = await NetFileSystemStrategy.FileExistsAsync(path, cancellationToken).ConfigureAwait(false);
				if (result != null)
					return result.Value;
			}
			path = GetStoragePath(path);
			var item = new Data.ItemContext() { Path = path };
			return await DoActionAsync<bool>(ResourceType.File, FileSystemOperation.Exists, item, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Checks if a specified folder exists in the underlying file system asynchronously.
		/// </summary>
		public async Task<bool> FolderExistsAsync(string path, CancellationToken cancellationToken)
		{
			path = GetStoragePath(path);
			var item = new Data.ItemContext() { Path = path };
			return await DoActionAsync<bool>(ResourceType.Folder, FileSystemOperation.Exists, item, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets file names that match a specific pattern asynchronously.
		/// </summary>
		public async Task<IEnumerable<string>> GetFileNamesAsync(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken)
		{
			path = GetStoragePath(path);
			var item = new Data.GetNamesContext() { Path = path, SearchOption = searchOption, SearchPattern = searchPattern };
			var names = await DoActionAsync<IEnumerable<string>>(ResourceType.File, FileSystemOperation.GetNames, item, cancellationToken).ConfigureAwait(false);
			return GetPaths(ResourceType.File, FileSystemOperation.Read, names);
		}

		/// <summary>
		/// Gets folder names that match a specific search pattern asynchronously.
		/// </summary>
		public async Task<IEnumerable<string>> GetFolderNamesAsync(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken)
		{
			path = GetStoragePath(path);
			var item = new Data.GetNamesContext() { Path = path, SearchOption = searchOption, SearchPattern = searchPattern };
			var names = await DoActionAsync<IEnumerable<string>>(ResourceType.Folder, FileSystemOperation.GetNames, item, cancellationToken).ConfigureAwait(false);
			return GetPaths(ResourceType.Folder, FileSystemOperation.GetItem, names);
		}

		/// <summary>
		/// Gets file system entry names (files and folders) that match a specific search pattern asynchronously.
		/// </summary>
		public async Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken)
		{
			path = GetStoragePath(path);
			var item = new Data.GetNamesContext() { Path = path, SearchOption = searchOption, SearchPattern = searchPattern };
			var names = await DoActionAsync<IEnumerable<string>>(ResourceType.FileSystemEntry, FileSystemOperation.GetNames, item, cancellationToken).ConfigureAwait(false);
			return GetPaths(ResourceType.FileSystemEntry, FileSystemOperation.Read, names);
		}

		#endregion

		#region Files

		/// <summary>
		/// Gets file information asynchronously.
		/// </summary>
		public async Task<File> GetFileAsync(string fileName, bool loadFileDetails, CancellationToken cancellationToken)
		{
			fileName = GetStoragePath(fileName);
			var item = new Data.GetItemContext() { Path = fileName, LoadDetails = loadFileDetails };
			var file = await DoActionAsync<File>(ResourceType.File, FileSystemOperation.GetItem, item, cancellationToken).ConfigureAwait(false);
			// The service returns storage paths, and these are turned back into addresses that
			// callers can pass to the other methods.
			if (file != null)
				file.FullName = GetPath(file.FullName);
			return file;
		}

		/// <summary>
		/// Gets file information that matches a specific search pattern asynchronously.
		/// </summary>
		public async Task<IEnumerable<File>> GetFilesAsync(string path, string searchPattern, SearchOption searchOption, bool loadFileDetails, CancellationToken cancellationToken)
		{
			path = GetStoragePath(path);
			var item = new Data.GetItemsContext() { Path = path, SearchOption = searchOption, SearchPattern = searchPattern, LoadDetails = loadFileDetails };
			var files = await DoActionAsync<IEnumerable<File>>(ResourceType.File, FileSystemOperation.GetItems, item, cancellationToken).ConfigureAwait(false);
			if (files != null)
			{
				foreach (var file in files)
				{
					file.FullName = GetPath(file.FullName);
				}
			}
			return files;
		}

		/// <summary>
		/// Gets folder information asynchronously.
		/// </summary>
		public async Task<Folder> GetFolderAsync(string folderName, bool loadFolderDetails, CancellationToken cancellationToken)
		{
			folderName = GetStoragePath(folderName);
			var item = new Data.GetItemContext() { Path = folderName, LoadDetails = loadFolderDetails };
			var folder = await DoActionAsync<Folder>(ResourceType.Folder, FileSystemOperation.GetItem, item, cancellationToken).ConfigureAwait(false);
			// Folder names get the segment "true" in front before the address is built. The same
			// rule is applied in GetFoldersAsync and in GetPaths, so all three places have to
			// change together.
			if (folder != null)
				folder.FullName = GetPath(Combine("true", folder.FullName), ResourceType.Folder, FileSystemOperation.GetItem);
			return folder;
		}

		/// <summary>
		/// Gets a list of folder information that is specified by a search pattern asynchronously.
		/// </summary>
		public async Task<IEnumerable<Folder>> GetFoldersAsync(string path, string searchPattern, SearchOption searchOption, bool loadFolderDetails, CancellationToken cancellationToken)
		{
			path = GetStoragePath(path);
			var item = new Data.GetItemsContext() { Path = path, SearchOption = searchOption, SearchPattern = searchPattern, LoadDetails = loadFolderDetails };
			var folders = await DoActionAsync<IEnumerable<Folder>>(ResourceType.Folder, FileSystemOperation.GetItems, item, cancellationToken).ConfigureAwait(false);
			if (folders != null)
			{
				foreach (var folder in folders)
				{
					folder.FullName = GetPath(Combine("true", folder.FullName), ResourceType.Folder, FileSystemOperation.GetItem);
				}
			}
			return folders;
		}

		/// <summary>
		/// Opens a file stream to perform read and write operations asynchronously.
		/// </summary>
		public async Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, CancellationToken cancellationToken)
		{
			// The path is already a storage path here, and FileExistsAsync and GetLengthAsync
			// receive it in that form.
			path = GetStoragePath(path);
			var result = new NetStream()
			{
				NetFileSystem = this,
				Path = path
			};
			// The returned stream has its length set from the remote file when the file exists,
			// and 0 otherwise. The existence check and the length call are two separate requests,
			// so the file can change between them.
			if (await FileExistsAsync(path, cancellationToken).ConfigureAwait(false))
				result.SetLength(await GetLengthAsync(path, cancellationToken).ConfigureAwait(false));
			else
				result.SetLength(0);
			return result;
		}

		/// <summary>
		/// Copies an existing file to a new file asynchronously.
		/// </summary>
		public async Task<bool> CopyFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile, CancellationToken cancellationToken)
		{
			sourceFileName = GetStoragePath(sourceFileName);
			destinationFileName = GetStoragePath(destinationFileName);
			var item = new Data.CopyItemContext() { SourcePath = sourceFileName, DestinationPath = destinationFileName, DeleteExisting = deleteExistingFile };
			return await DoActionAsync<bool>(ResourceType.File, FileSystemOperation.Copy, item, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Moves the specified file to a new location asynchronously.
		/// </summary>
		public async Task<bool> MoveFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile, CancellationToken cancellationToken)
		{
			sourceFileName = GetStoragePath(sourceFileName);
			destinationFileName = GetStoragePath(destinationFileName);
			var item = new Data.CopyItemContext() { SourcePath = sourceFileName, DestinationPath = destinationFileName, DeleteExisting = deleteExistingFile };
			return await DoActionAsync<bool>(ResourceType.File, FileSystemOperation.Move, item, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Moves a folder to a new location asynchronously.
		/// </summary>
		public async Task<bool> MoveFolderAsync(string sourceFolderName, string destinationFolderName, bool deleteExistingFolder, CancellationToken cancellationToken)
		{
			sourceFolderName = GetStoragePath(sourceFolderName);
			destinationFolderName = GetStoragePath(destinationFolderName);
			var item = new Data.CopyItemContext() { SourcePath = sourceFolderName, DestinationPath = destinationFolderName, DeleteExisting = deleteExistingFolder };
			return await DoActionAsync<bool>(ResourceType.Folder, FileSystemOperation.Move, item, cancellationToken).ConfigureAwait(false);
		}

		#endregion

		#region Private

		/// <summary>
		/// Every operation that goes through here is sent as a JSON POST, with the path inside the
		/// body rather than in the URI. The strategy may still change the method in GetResultAsync.
		/// </summary>
		private async Task<T> DoActionAsync<T>(ResourceType resource, FileSystemOperation action, object value, CancellationToken cancellationToken) 
		{
			var result = await GetResultAsync(resource, action, null, MediaType.ApplicationJson, HttpMethod.Post, value, null, cancellationToken).ConfigureAwait(false);
			return await result.GetContentResolvedAsync<T>().ConfigureAwait(false);
		}
		/// <summary>
		/// ResponseTypes is cleared first, so only the requested type is accepted, or none at all
		/// when the type is null. The auth header is the one current at the time the client is
		/// built.
		/// </summary>
		private IHttpClient GetHttpClient(MediaType? responseType, RangeHeaderValue range)
		{
			var parameters = new HttpClientSettings()
			{
				BaseAddress = BaseAddress,
				Range = range
			};
			parameters.ResponseTypes.Clear();
			if (responseType != null)
				parameters.ResponseTypes.Add(responseType.Value);
			if (AuthenticationStrategy != null)
				parameters.AuthenticationHeader = AuthenticationStrategy.CurrentAuthenticationHeader;
			return Zendenia.SystemContext.Current.HttpClientFactory.GetHttpClient(parameters);
		}
		/// <summary>
		/// The strategy gets the first chance, and a null result falls through to the service. With
		/// UsePost the length comes from a JSON call; otherwise it comes from the Content-Length
		/// header of a HEAD request.
		/// </summary>
		internal async Task<long> GetLengthAsync(string path, CancellationToken cancellationToken)
		{
			if (NetFileSystemStrategy != null)
			{
				var result = await NetFileSystemStrategy.GetLengthAsync(path, cancellationToken).ConfigureAwait(false);
				if (result != null)
					return result.Value;
			}
			if (UsePost)
			{
				var item = new Data.ItemContext() { Path = path };
				var tempResult = await GetResultAsync(ResourceType.File, FileSystemOperation.GetSize, null, MediaType.ApplicationJson, HttpMethod.Post, item, null, cancellationToken).ConfigureAwait(false);
				return await tempResult.GetContentResolvedAsync<long>().ConfigureAwait(false);
			}
			else
			{
				var result = await GetResultAsync(ResourceType.File, FileSystemOperation.Read, path, null, HttpMethod.Head, null, null, cancellationToken).ConfigureAwait(false);
				await result.EnsureSuccessStatusCodeAsync().ConfigureAwait(false);
				// This throws when the server sends no Content-Length header, because the nullable
				// value is read directly.
				return result.Content.Headers.ContentLength.Value;
			}
		}
		/// <summary>
		/// The strategy, when set, may change the response type and the HTTP method, and it builds
		/// the request body in place of the serializer. The address is built after that, so it uses
		/// the final method.
		/// </summary>
		internal async Task<HttpResponse> GetResultAsync(ResourceType resource, FileSystemOperation action, string path, MediaType? responseType, HttpMethod method, object value, RangeHeaderValue range, CancellationToken cancellationToken)
		{
			string commandValue;
			if (NetFileSystemStrategy != null)
			{
				responseType = NetFileSystemStrategy.GetHttpResponseType(resource, action, responseType);
				method = NetFileSystemStrategy.GetHttpMethod(resource, action, method);
				commandValue = NetFileSystemStrategy.GetHttpContent(resource, action, value);
			}
			else
			{
				if (value != null)
					commandValue = Zendenia.Serialization.SerializerManager.Current.SerializeObject(value);
				else
					commandValue = null;
			}
			// The address is built from the resolved method, which is why it cannot be computed
			// before the strategy has run.
			var webAddress = NetSystemContext.Current.GetWebAddress(NetFileSystemStrategy, resource, action, method, StoreId, path);
			var client = GetHttpClient(responseType, range);
			return await GetResultAsync(client, webAddress, method, commandValue, true, cancellationToken).ConfigureAwait(false);
		}
		private async Task<HttpResponse> GetResultAsync(IHttpClient client, string webAddress, HttpMethod method, string content, bool retry, CancellationToken cancellationToken)
		{
			HttpResponse result;
			if (method == HttpMethod.Post)
			{
				// A POST with no content is sent as a GET with the full body read, not as an empty
				// POST.
				if (content != null)
					result = await client.PostAsync(webAddress, content, cancellationToken).ConfigureAwait(false);
				else
					result = await client.GetAsync(webAddress, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
			}
			else
			{
				if (content != null)
					result = await client.SendAsync(webAddress, method, content, cancellationToken).ConfigureAwait(false);
				else
					result = await client.SendAsync(webAddress, method, cancellationToken).ConfigureAwait(false);
			}
			// Retries once only: the inner call passes retry = true, and this method is never
			// re-entered, so a second Unauthorized response is returned to the caller as is.
			if (retry && result.StatusCode == System.Net.HttpStatusCode.Unauthorized && AuthenticationStrategy != null)
			{
				// The request is repeated only when the refresh succeeds and yields a non-null
				// header; otherwise the original Unauthorized response is returned unchanged.
				if (await AuthenticationStrategy.NewAuthenticationHeaderFromRefreshTokenAsync().ConfigureAwait(false))
				{
					// The existing client is reused, so its header must be replaced here; the
					// header captured when the client was built is the one that was refused.
					client.AuthenticationHeader = AuthenticationStrategy.CurrentAuthenticationHeader;
					if (client.AuthenticationHeader != null)
					{
						// This repeats the same send rules as above, so any change to how a method
						// and content are sent must be made in both places.
						if (method == HttpMethod.Post)
						{
							if (content != null)
								result = await client.PostAsync(webAddress, content, cancellationToken).ConfigureAwait(false);
							else
								result = await client.GetAsync(webAddress, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
						}
						else
						{
							if (content != null)
								result = await client.SendAsync(webAddress, method, content, cancellationToken).ConfigureAwait(false);
							else
								result = await client.SendAsync(webAddress, method, cancellationToken).ConfigureAwait(false);
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Turns names returned by the service into full addresses. A null list gives an empty
		/// list, never null.
		/// </summary>
		private List<string> GetPaths(ResourceType resource, FileSystemOperation action, IEnumerable<string> paths)
		{
			var result = new List<string>();
			if (paths != null)
			{
				foreach (var path in paths)
				{
					string fullPath;
					if (resource == ResourceType.Folder)
						fullPath = GetPath(Combine("true", path), resource, action);
					else
						fullPath = GetPath(path, resource, action);
					result.Add(fullPath);
				}
			}
			return result;
		}

		#endregion

		#endregion
	}
}
