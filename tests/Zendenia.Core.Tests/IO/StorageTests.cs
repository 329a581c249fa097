/*
 * Drives StorageManager over a FileSystemStorage rooted in a temporary folder that is new for each
 * test instance and deleted by Dispose. The tests check how paths are resolved, file enumeration,
 * the results of copy, move, rename and delete, and how FileMode values map. They also cover
 * StorageGroupManager copies with their FileProgress reports, and the managers that
 * SystemContext.Current hands out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using Zendenia.IO;

namespace Zendenia.Core.Tests.IO
{
	public class StorageTests : IDisposable
	{
		private class ProgressRecorder : IProgress<FileProgress>
		{
			public List<FileProgress> Items = new List<FileProgress>();
			public void Report(FileProgress value) { this.Items.Add(value); }
		}

		/// <summary>
		/// xUnit creates a new class instance for each test, so every test gets its own root folder
		/// with a new GUID.
		/// </summary>
		private readonly string _Root = Path.Combine(Path.GetTempPath(), "zendenia-io-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(_Root))
				Directory.Delete(_Root, true);
		}

		private StorageManager NewManager(string folder)
		{
			// Each manager is rooted in its own subfolder, and relative paths are resolved below
			// it.
			return new StorageManager(new FileSystemStorage(Path.Combine(_Root, folder)));
		}

		private static string[] Names(IEnumerable<string> paths)
		{
			// Only file names are compared, and they are sorted, so the result does not depend on
			// enumeration order.
			return paths.Select(Path.GetFileName).OrderBy(o => o).ToArray();
		}

		[Fact]
		public async Task LocalStorageRoundTrip()
		{
			var manager = this.NewManager("local");
			var bytes = Enumerable.Range(0, 300).Select(o => (byte)o).ToArray();

			// The file is written with a backslash path and read back with a forward slash, so
			// both separators must resolve to the same file. The non-ASCII text must also
			// round-trip.
			await manager.WriteAllTextAsync("sub\\one.txt", "héllo wörld");
			await manager.WriteAllTextAsync("two.txt", "2");
			await manager.WriteAllBytesAsync("three.bin", bytes, 7);

			Assert.Equal("héllo wörld", await manager.ReadAllTextAsync("sub/one.txt"));
			// All 300 bytes come back whole, even though the write and the read pass different
			// extra numbers.
			Assert.Equal(bytes, await manager.ReadAllBytesAsync("three.bin", 16));
			// An absolute path inside the root is accepted. A missing file, null or an empty
			// string gives false rather than an exception.
			Assert.True(await manager.FileExistsAsync(Path.Combine(_Root, "local", "two.txt")));
			Assert.False(await manager.FileExistsAsync("missing.txt"));
			Assert.False(await manager.FileExistsAsync(null));
			Assert.False(await manager.FileExistsAsync(""));
			Assert.True(await manager.FolderExistsAsync("sub"));

			var patterns = new[] { "*.txt", "*.bin" };
			// TopDirectoryOnly leaves out sub/one.txt, and AllDirectories includes it. Several
			// patterns are combined.
			Assert.Equal(new[] { "three.bin", "two.txt" }, Names(await manager.GetFileNamesAsync("", patterns, Zendenia.IO.SearchOption.TopDirectoryOnly)));
			Assert.Equal(new[] { "one.txt", "three.bin", "two.txt" }, Names(await manager.GetFileNamesAsync("", patterns, Zendenia.IO.SearchOption.AllDirectories)));
			Assert.Equal(new[] { "one.txt", "two.txt" }, Names(await manager.GetFileNamesAsync("", new[] { "*.txt" }, Zendenia.IO.SearchOption.AllDirectoriesIgnoreSecurityExceptions)));
			// Entry names include folders as well as files.
			Assert.Equal(new[] { "sub", "three.bin", "two.txt" }, Names(await manager.GetFileSystemEntryNamesAsync("")));
			Assert.Equal(new[] { "sub" }, Names(await manager.GetFolderNamesAsync("", null, Zendenia.IO.SearchOption.TopDirectoryOnly)));
			var file = (await manager.GetFilesAsync("", "*.bin", Zendenia.IO.SearchOption.TopDirectoryOnly, true)).Single();
			Assert.Equal(300L, file.Length);
			Assert.Equal("three.bin", file.StorageName);

			// The copy refuses to overwrite when the flag is false, and it returns false rather
			// than throwing.
			Assert.False(await manager.CopyFileAsync("two.txt", "sub/one.txt", false));
			Assert.True(await manager.CopyFileAsync("two.txt", "sub/one.txt", true));
			Assert.Equal("2", await manager.ReadAllTextAsync("sub/one.txt"));
			// Moving into "moved" creates that missing folder.
			Assert.True(await manager.MoveFileAsync("two.txt", "moved/two.txt", false));
			Assert.False(await manager.FileExistsAsync("two.txt"));
			await manager.RenameFolderAsync("moved", "moved", "renamed", false);
			Assert.Equal("2", await manager.ReadAllTextAsync("renamed/two.txt"));
			await manager.WriteAllTextAsync("log/log/a.txt", "a");
			// With true, nested folders with the same name are renamed too, as the log-old/log-old
			// path shows.
			await manager.RenameFolderAsync("log", "log", "log-old", true);
			Assert.Equal("a", await manager.ReadAllTextAsync("log-old/log-old/a.txt"));

			Assert.True(await manager.DeleteFileAsync("three.bin"));
			// Deleting a file that is already gone returns false.
			Assert.False(await manager.DeleteFileAsync("three.bin"));
			Assert.True(await manager.DeleteFolderAsync("sub", true));
			Assert.False(await manager.FolderExistsAsync("sub"));
		}

		[Fact]
		public async Task FileModesMapByName()
		{
			var manager = this.NewManager("modes");
			await manager.WriteAllTextAsync("a.txt", "ab");

			// Append opens at the end of the file, so the written 'c' follows "ab".
			using (var stream = await manager.OpenFileAsync("a.txt", Zendenia.IO.FileMode.Append, Zendenia.IO.FileAccess.Write))
				stream.WriteByte((byte)'c');
			Assert.Equal("abc", await manager.ReadAllTextAsync("a.txt"));
			// CreateNew on an existing file throws IOException, and Open on a missing file throws
			// FileNotFoundException.
			await Assert.ThrowsAsync<IOException>(() => manager.OpenFileAsync("a.txt", Zendenia.IO.FileMode.CreateNew, Zendenia.IO.FileAccess.Write));
			await Assert.ThrowsAsync<FileNotFoundException>(() => manager.OpenFileAsync("b.txt", Zendenia.IO.FileMode.Open, Zendenia.IO.FileAccess.Read));
		}

		[Fact]
		public async Task StorageGroupManagerCopiesWithProgress()
		{
			var source = this.NewManager("source");
			var destination = this.NewManager("destination");
			var content = Encoding.UTF8.GetBytes(new string('x', 1000));
			await source.WriteAllBytesAsync("data.js", content);
			var progress = new ProgressRecorder();

			// With a 256-byte buffer, 1000 bytes give one report per chunk: 256, 512, 768, then
			// 1000 for the last partial chunk. Length stays 1000 in every report.
			await StorageGroupManager.CopyFileAsync(source, "data.js", destination, "copy/data.js", 256, progress, default(System.Threading.CancellationToken));
			// The temporary file lands under the system temp folder and keeps the source's ".js"
			// extension. The destination manager reads it back through its absolute path.
			var temporaryPath = await StorageGroupManager.CopyFileToTemporaryPathAsync(source, "data.js", destination, BufferMode.StreamLength);

			Assert.Equal(content, await destination.ReadAllBytesAsync("copy/data.js"));
			Assert.Equal(new long[] { 256, 512, 768, 1000 }, progress.Items.Select(o => o.Position));
			Assert.All(progress.Items, o => Assert.Equal(1000, o.Length));
			Assert.Equal(".js", Path.GetExtension(temporaryPath));
			Assert.StartsWith(Path.GetTempPath(), temporaryPath);
			Assert.Equal(content, await destination.ReadAllBytesAsync(temporaryPath));
			System.IO.File.Delete(temporaryPath);

			// A stream that cannot seek has no length to report.
			var packed = new MemoryStream();
			using (var zip = new System.IO.Compression.GZipStream(packed, System.IO.Compression.CompressionMode.Compress, true))
				zip.Write(content, 0, content.Length);
			packed.Position = 0;
			progress.Items.Clear();
			await destination.WriteStreamAsync("unpacked.js", new System.IO.Compression.GZipStream(packed, System.IO.Compression.CompressionMode.Decompress), 256, progress, default(System.Threading.CancellationToken));
			Assert.Equal(content, await destination.ReadAllBytesAsync("unpacked.js"));
			// By the last report, Length equals the full 1000 decompressed bytes.
			Assert.Equal(1000, progress.Items.Last().Length);
		}

		[Fact]
		public async Task SystemContextHandsOutWorkingManagers()
		{
			var context = SystemContext.Current;
			var path = Path.Combine(_Root, "context", "settings.json");

			// FileSystemManager accepts absolute paths. Serializer writes and reads the same
			// array.
			await context.FileSystemManager.WriteAllTextAsync(path, context.Serializer.Serialize(new[] { 1, 2 }));
			Assert.Equal(new[] { 1, 2 }, context.Serializer.Deserialize<int[]>(await context.FileSystemManager.ReadAllTextAsync(path)));
			// SystemStorageManager is expected to see the library's own Zendenia.dll.
			Assert.True(await context.SystemStorageManager.FileExistsAsync("Zendenia.dll"));
			// Local and user storage are expected under LocalApplicationData and ApplicationData
			// respectively, in different folders.
			Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), context.LocalStorageManager.GetPath("a.txt"));
			Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), context.UserStorageManager.GetPath("a.txt"));
			Assert.NotEqual(Path.GetDirectoryName(context.LocalStorageManager.GetPath("a.txt")), Path.GetDirectoryName(context.UserStorageManager.GetPath("a.txt")));
			// The default ExceptionManager is the system one, whose text names the exception type.
			// The user manager returns only the message.
			Assert.Same(context.SystemExceptionManager, context.ExceptionManager);
			Assert.Contains("System.Exception", context.ExceptionManager.GetMessage(new Exception("boom")));
			Assert.Equal("boom", context.UserExceptionManager.GetMessage(new Exception("boom")));
			Assert.IsType<Zendenia.IO.File>(context.CodeManager.CreateInstance(typeof(Zendenia.IO.File).AssemblyQualifiedName));
			Assert.NotNull(context.LogManager.ExceptionManager);

			// A manager set to null on a new context stays null rather than being replaced by a
			// default.
			var replaced = new SystemContext() { UserStorageManager = null };
			Assert.Null(replaced.UserStorageManager);
		}
	}
}
