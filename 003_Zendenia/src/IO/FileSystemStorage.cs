/*
 * Implements the storage interface on the local disk. Every public method first passes its path
 * through GetPath, which joins it to RootPath. Listing and detail results are built by GetNames,
 * GetFile and GetFolder, and their StorageName is the path relative to the root again. Most
 * methods wrap blocking System.IO calls in Task.Run. The token there only cancels a task that has
 * not started yet. The two existence checks run on the caller's thread. Write operations create
 * missing parent folders first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.IO
{
	/// <summary>
	/// The local file system as an IStorage. Relative paths are taken below RootPath; without a
	/// root, and for rooted paths, they are used as given. Names are returned as full paths.
	/// </summary>
	public class FileSystemStorage : IStorage
	{
		#region Properties

		public int DefaultBufferSize { get; set; }
		/// <summary>
		/// Passed to StorageGroupManager when paths are cut back to their form below the root.
		/// </summary>
		public string FolderDelimiter
		{
			get { return System.IO.Path.DirectorySeparatorChar.ToString(); }
		}
		/// <summary>
		/// The folder that relative paths start from; null or empty to use paths as given.
		/// </summary>
		public string RootPath { get; set; }

		#endregion

		#region Constructors

		public FileSystemStorage()
			: this(null)
		{
		}

		public FileSystemStorage(string rootPath)
		{
			this.RootPath = rootPath;
			this.DefaultBufferSize = 81920;
		}

		#endregion

		#region Methods

		public string Combine(params string[] paths)
		{
			return System.IO.Path.Combine(paths);
		}

		public string GetFolderPath(FolderType folder)
		{
			switch (folder)
			{
				case FolderType.Desktop:
					return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				case FolderType.LocalApplicationData:
					return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				case FolderType.RoamingApplicationData:
					return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				case FolderType.TemporaryApplicationData:
					return System.IO.Path.GetTempPath();
				case FolderType.InstalledLocation:
					return AppDomain.CurrentDomain.BaseDirectory;
				case FolderType.MyDocuments:
					return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				case FolderType.MyMusic:
					return Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
				case FolderType.MyVideos:
					return Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
				case FolderType.MyPictures:
					return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
				default:
					throw new ArgumentException("folder");
			}
		}

		/// <summary>
		/// Backslashes become the platform delimiter where that is "/", so "Data\News.htm" also
		/// works under Mono.
		/// </summary>
		public string GetPath(string path)
		{
			if (path != null && System.IO.Path.DirectorySeparatorChar == '/')
				path = path.Replace('\\', '/');
			// A rooted path ignores RootPath. Example: with root "C:\Store", "D:\x.txt" stays
			// "D:\x.txt".
			if (string.IsNullOrEmpty(this.RootPath) || (path != null && System.IO.Path.IsPathRooted(path)))
				return path;
			// Example: root "C:\Store" and "Data\News.htm" give "C:\Store\Data\News.htm". A null
			// path gives the root folder itself.
			return System.IO.Path.Combine(this.RootPath, path ?? string.Empty);
		}

		public string GetStoragePath(string path)
		{
			// Works out the full path first, then hands it, the root and the delimiter to
			// GetPathWithoutRoot.
			return StorageGroupManager.GetPathWithoutRoot(this.GetPath(path), this.RootPath, this.FolderDelimiter);
		}

		/// <summary>
		/// Gives false when the folder already exists, and true when it was created along with any
		/// missing parent folders.
		/// </summary>
		public Task<bool> CreateFolderAsync(string path, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				path = this.GetPath(path);
				if (System.IO.Directory.Exists(path))
					return false;
				System.IO.Directory.CreateDirectory(path);
				return true;
			}, cancellationToken);
		}

		/// <summary>
		/// Gives false when there was no file to delete.
		/// </summary>
		public Task<bool> DeleteFileAsync(string path, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				path = this.GetPath(path);
				if (!System.IO.File.Exists(path))
					return false;
				System.IO.File.Delete(path);
				return true;
			}, cancellationToken);
		}

		/// <summary>
		/// Without recursive, deleting a folder that still holds entries throws an IOException.
		/// </summary>
		public Task<bool> DeleteFolderAsync(string path, bool recursive, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				path = this.GetPath(path);
				if (!System.IO.Directory.Exists(path))
					return false;
				System.IO.Directory.Delete(path, recursive);
				return true;
			}, cancellationToken);
		}

		/// <summary>
		/// A null or empty path gives false.
		/// </summary>
		public Task<bool> FileExistsAsync(string path, CancellationToken cancellationToken)
		{
			// Cancellation is checked only once, before the synchronous check.
			cancellationToken.ThrowIfCancellationRequested();
			if (string.IsNullOrEmpty(path))
				return Task.FromResult(false);
			return Task.FromResult(System.IO.File.Exists(this.GetPath(path)));
		}

		public Task<bool> FolderExistsAsync(string path, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			// Unlike FileExistsAsync, a null or empty path with a root set checks the root folder
			// itself.
			return Task.FromResult(System.IO.Directory.Exists(this.GetPath(path)));
		}

		public Task<IEnumerable<string>> GetFileNamesAsync(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken)
		{
			// The last two flags tell GetNames to list files only.
			return Task.Run(() => this.GetNames(this.GetPath(path), searchPattern, searchOption, true, false), cancellationToken);
		}

		public Task<IEnumerable<string>> GetFolderNamesAsync(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken)
		{
			// Lists folders only.
			return Task.Run(() => this.GetNames(this.GetPath(path), searchPattern, searchOption, false, true), cancellationToken);
		}

		public Task<IEnumerable<string>> GetFileSystemEntryNamesAsync(string path, string searchPattern, SearchOption searchOption, CancellationToken cancellationToken)
		{
			// Lists files and folders together.
			return Task.Run(() => this.GetNames(this.GetPath(path), searchPattern, searchOption, true, true), cancellationToken);
		}

		/// <summary>
		/// A missing file gives null; the details (length and times) are only read when asked for.
		/// </summary>
		public Task<File> GetFileAsync(string fileName, bool loadFileDetails, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				fileName = this.GetPath(fileName);
				if (!System.IO.File.Exists(fileName))
					return null;
				// Runs on the task's thread, so reading the details does not block the caller.
				return this.GetFile(fileName, loadFileDetails);
			}, cancellationToken);
		}

		public Task<IEnumerable<File>> GetFilesAsync(string path, string searchPattern, SearchOption searchOption, bool loadFileDetails, CancellationToken cancellationToken)
		{
			// ToList runs the whole listing and every detail read inside the task, rather than
			// later when the caller enumerates.
			return Task.Run(() => this.GetNames(this.GetPath(path), searchPattern, searchOption, true, false).Select(o => this.GetFile(o, loadFileDetails)).ToList().AsEnumerable(), cancellationToken);
		}

		/// <summary>
		/// A missing folder gives null; the times are only read when asked for.
		/// </summary>
		public Task<Folder> GetFolderAsync(string folderName, bool loadFolderDetails, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				folderName = this.GetPath(folderName);
				if (!System.IO.Directory.Exists(folderName))
					return null;
				return this.GetFolder(folderName, loadFolderDetails);
			}, cancellationToken);
		}

		public Task<IEnumerable<Folder>> GetFoldersAsync(string path, string searchPattern, SearchOption searchOption, bool loadFolderDetails, CancellationToken cancellationToken)
		{
			// Built the same way as GetFilesAsync, but for folders.
			return Task.Run(() => this.GetNames(this.GetPath(path), searchPattern, searchOption, false, true).Select(o => this.GetFolder(o, loadFolderDetails)).ToList().AsEnumerable(), cancellationToken);
		}

		/// <summary>
		/// A mode that may create the file creates its folder too.
		/// </summary>
		public Task<System.IO.Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				path = this.GetPath(path);
				var fileMode = GetFileMode(mode);
				// Open and Truncate need an existing file, so no folder is created for them.
				if (fileMode != System.IO.FileMode.Open && fileMode != System.IO.FileMode.Truncate)
					CreateParentFolder(path);
				// FileShare.Read lets others read the file but not write it while it is open. The
				// caller owns the stream and must dispose it.
				return (System.IO.Stream)new System.IO.FileStream(path, fileMode, GetFileAccess(access), System.IO.FileShare.Read);
			}, cancellationToken);
		}

		/// <summary>
		/// An existing destination is replaced only with deleteExistingFile; otherwise false.
		/// </summary>
		public Task<bool> CopyFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				sourceFileName = this.GetPath(sourceFileName);
				destinationFileName = this.GetPath(destinationFileName);
				// A missing source file makes File.Copy throw rather than return false.
				if (System.IO.File.Exists(destinationFileName) && !deleteExistingFile)
					return false;
				CreateParentFolder(destinationFileName);
				// Overwrite is true because the check above has already decided whether an
				// existing file may go.
				System.IO.File.Copy(sourceFileName, destinationFileName, true);
				return true;
			}, cancellationToken);
		}

		public Task<bool> MoveFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				sourceFileName = this.GetPath(sourceFileName);
				destinationFileName = this.GetPath(destinationFileName);
				if (System.IO.File.Exists(destinationFileName))
				{
					if (!deleteExistingFile)
						return false;
					// The destination is deleted first, so the move lands on a free name.
					System.IO.File.Delete(destinationFileName);
				}
				CreateParentFolder(destinationFileName);
				System.IO.File.Move(sourceFileName, destinationFileName);
				return true;
			}, cancellationToken);
		}

		public Task<bool> MoveFolderAsync(string sourceFolderName, string destinationFolderName, bool deleteExistingFolder, CancellationToken cancellationToken)
		{
			return Task.Run(() =>
			{
				sourceFolderName = this.GetPath(sourceFolderName);
				destinationFolderName = this.GetPath(destinationFolderName);
				if (System.IO.Directory.Exists(destinationFolderName))
				{
					if (!deleteExistingFolder)
						return false;
					// The existing destination folder is deleted together with everything in it.
					System.IO.Directory.Delete(destinationFolderName, true);
				}
				CreateParentFolder(destinationFolderName);
				System.IO.Directory.Move(sourceFolderName, destinationFolderName);
				return true;
			}, cancellationToken);
		}

		/// <summary>
		/// Zendenia.IO.FileMode starts at 0 (CreateNew), System.IO.FileMode at 1, so the values are
		/// mapped by name.
		/// </summary>
		public static System.IO.FileMode GetFileMode(FileMode mode)
		{
			// An undefined mode value throws rather than being cast by number.
			switch (mode)
			{
				case FileMode.CreateNew:
					return System.IO.FileMode.CreateNew;
				case FileMode.Create:
					return System.IO.FileMode.Create;
				case FileMode.Open:
					return System.IO.FileMode.Open;
				case FileMode.OpenOrCreate:
					return System.IO.FileMode.OpenOrCreate;
				case FileMode.Truncate:
					return System.IO.FileMode.Truncate;
				case FileMode.Append:
					return System.IO.FileMode.Append;
				default:
					throw new ArgumentOutOfRangeException(nameof(mode));
			}
		}

		public static System.IO.FileAccess GetFileAccess(FileAccess access)
		{
			// An undefined access value throws.
			switch (access)
			{
				case FileAccess.Read:
					return System.IO.FileAccess.Read;
				case FileAccess.Write:
					return System.IO.FileAccess.Write;
				case FileAccess.ReadWrite:
					return System.IO.FileAccess.ReadWrite;
				default:
					throw new ArgumentOutOfRangeException(nameof(access));
			}
		}

		private static void CreateParentFolder(string path)
		{
			// A path with no folder part gives null or empty here, and then nothing is created.
			// CreateDirectory does nothing for a folder that already exists.
			var folder = System.IO.Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
				System.IO.Directory.CreateDirectory(folder);
		}

		private File GetFile(string fileName, bool loadFileDetails)
		{
			// FullName keeps the disk path, and StorageName is the same path relative to RootPath.
			var file = new File() { FullName = fileName, Name = System.IO.Path.GetFileName(fileName), StorageName = this.GetStoragePath(fileName) };
			if (loadFileDetails)
			{
				var info = new System.IO.FileInfo(fileName);
				file.Length = info.Length;
				file.CreationTime = info.CreationTime;
				file.LastWriteTime = info.LastWriteTime;
			}
			return file;
		}

		private Folder GetFolder(string folderName, bool loadFolderDetails)
		{
			// Name is the last segment of the folder path.
			var folder = new Folder() { FullName = folderName, Name = System.IO.Path.GetFileName(folderName), StorageName = this.GetStoragePath(folderName) };
			if (loadFolderDetails)
			{
				folder.CreationTime = System.IO.Directory.GetCreationTime(folderName);
				folder.LastWriteTime = System.IO.Directory.GetLastWriteTime(folderName);
			}
			return folder;
		}

		/// <summary>
		/// AllDirectoriesIgnoreSecurityExceptions walks the folders one by one and skips those that
		/// can't be read.
		/// </summary>
		private IEnumerable<string> GetNames(string path, string searchPattern, SearchOption searchOption, bool files, bool folders)
		{
			// A blank pattern falls back to the storage-wide default.
			if (string.IsNullOrWhiteSpace(searchPattern))
				searchPattern = StorageManager.DefaultSearchPattern;
			// In these modes a single System.IO call does the search. An unreadable folder
			// anywhere below then makes the whole call throw.
			if (searchOption != SearchOption.AllDirectoriesIgnoreSecurityExceptions)
			{
				var option = searchOption == SearchOption.AllDirectories ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly;
				if (files && folders)
					return System.IO.Directory.GetFileSystemEntries(path, searchPattern, option);
				if (files)
					return System.IO.Directory.GetFiles(path, searchPattern, option);
				return System.IO.Directory.GetDirectories(path, searchPattern, option);
			}
			var result = new List<string>();
			// A stack replaces recursion, so the walk is depth-first and its order is not sorted.
			// In each folder, the files come before the subfolders.
			var pending = new Stack<string>();
			pending.Push(path);
			while (pending.Count > 0)
			{
				var folder = pending.Pop();
				try
				{
					if (files)
						result.AddRange(System.IO.Directory.GetFiles(folder, searchPattern));
					if (folders)
						result.AddRange(System.IO.Directory.GetDirectories(folder, searchPattern));
					// Subfolders are listed with no pattern, so the walk also goes into folders
					// whose names do not match searchPattern.
					foreach (var subfolder in System.IO.Directory.GetDirectories(folder))
						pending.Push(subfolder);
				}
				catch (UnauthorizedAccessException)
				{
				}
				catch (System.Security.SecurityException)
				{
				}
			}
			return result;
		}

		#endregion
	}
}
