/*
 * An end-to-end test that starts the web host's run script as a child process on two free loopback
 * ports over a fresh temporary store folder, then drives it over HTTP through NetFileSystem. The
 * constructor finds the repository folder, picks the ports, starts the process and captures its
 * output. The test waits until the site answers, then writes, reads, seeks, moves and deletes
 * files. Dispose stops the process and removes the store. The captured output is shared by the
 * process event handlers and the startup check, so every access locks it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zendenia.IO;
using FileAccess = Zendenia.IO.FileAccess;
using FileMode = Zendenia.IO.FileMode;
using SearchOption = Zendenia.IO.SearchOption;

namespace Zendenia.Web.Tests
{
	/// <summary>
	/// The site of hosts/Zendenia.Web.IO.Host, started by its run.sh (mono-fastcgi-server4 behind
	/// nginx-light) on free loopback ports over a temp store, with 011's NetFileSystem against it.
	/// </summary>
	public sealed class SiteTests : IDisposable
	{
		private readonly string _Store = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		private readonly StringBuilder _Output = new StringBuilder();
		private readonly Process _Site;
		private readonly NetFileSystem _FileSystem;

		public SiteTests()
		{
			var folder = AppDomain.CurrentDomain.BaseDirectory;
			// Climbs parent folders from the test binaries until one contains a "hosts" folder.
			while (!Directory.Exists(Path.Combine(folder, "hosts")))
				folder = Path.GetDirectoryName(folder.TrimEnd('/'));
			// Binding to port 0 lets the operating system pick a free port. Both listeners are
			// open at once, so the two ports differ, and both are stopped before the script binds
			// them.
			var probes = new[] { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
			foreach (var probe in probes)
				probe.Start();
			var ports = probes.Select(o => ((IPEndPoint)o.LocalEndpoint).Port).ToArray();
			foreach (var probe in probes)
				probe.Stop();
			var script = Path.Combine(folder, "hosts", "Zendenia.Web.IO.Host", "run.sh");
			// The script receives the first port, the quoted store path and the second port. The
			// first port is the one NetFileSystem addresses below.
			_Site = new Process { StartInfo = new ProcessStartInfo("bash", $"\"{script}\" {ports[0]} \"{_Store}\" {ports[1]}") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
			// These handlers run on other threads, so appends take the same lock that
			// WaitForSiteAsync takes before it reads the output.
			_Site.OutputDataReceived += (sender, e) => { lock (_Output) _Output.AppendLine(e.Data); };
			_Site.ErrorDataReceived += (sender, e) => { lock (_Output) _Output.AppendLine(e.Data); };
			_Site.Start();
			_Site.BeginOutputReadLine();
			_Site.BeginErrorReadLine();
			_FileSystem = new NetFileSystem { BaseAddress = $"http://127.0.0.1:{ports[0]}/", StoreId = "Main" };
		}

		public void Dispose()
		{
			// Sends the default termination signal to the bash process, then waits up to 30
			// seconds before the store is deleted.
			if (!_Site.HasExited)
				Process.Start("kill", _Site.Id.ToString()).WaitForExit();
			_Site.WaitForExit(30000);
			if (Directory.Exists(_Store))
				Directory.Delete(_Store, true);
		}

		/// <summary>
		/// Waits until the site answers; the first request starts the ASP.NET application.
		/// </summary>
		private async Task WaitForSiteAsync()
		{
			var stopwatch = Stopwatch.StartNew();
			while (true)
			{
				try
				{
					// The root folder's existence serves as the readiness probe. Errors are
					// swallowed only while the process lives and two minutes have not passed; a
					// false result or a swallowed error leads to the exit check and a 500 ms
					// retry.
					if (await _FileSystem.FolderExistsAsync("", CancellationToken.None))
						return;
				}
				catch (Exception) when (!_Site.HasExited && stopwatch.Elapsed < TimeSpan.FromMinutes(2))
				{
				}
				if (_Site.HasExited || stopwatch.Elapsed > TimeSpan.FromMinutes(2))
					lock (_Output) throw new Xunit.Sdk.XunitException("The site did not start:\n" + _Output);
				await Task.Delay(500);
			}
		}

		[Fact]
		public async Task NetFileSystemWritesListsReadsMovesAndDeletesAFileOfTheSite()
		{
			var none = CancellationToken.None;
			await this.WaitForSiteAsync();
			var storage = new StorageManager(_FileSystem);
			await storage.WriteAllTextAsync("a/x.txt", "0123456789", Encoding.ASCII, 4);
			var large = new string('z', 40000);
			await storage.WriteAllTextAsync("large.txt", large);
			Assert.Equal(large, await storage.ReadAllTextAsync("large.txt"));
			Assert.True(await _FileSystem.DeleteFileAsync("large.txt", none));
			// The only file under "a" is x.txt, and the name returned here is passed unchanged to
			// the later calls.
			var name = (await _FileSystem.GetFileNamesAsync("a", "*", SearchOption.TopDirectoryOnly, none)).Single();
			var text = await storage.ReadAllTextAsync(name);
			var buffer = new byte[10];
			using (var stream = await _FileSystem.OpenFileAsync(name, FileMode.Open, FileAccess.Read, none))
			{
				// Four bytes before the end of the 10-byte file is offset 6, so the 10-byte read
				// returns only 4 bytes, "6789".
				stream.Seek(-4, SeekOrigin.End);
				Assert.Equal(4, await stream.ReadAsync(buffer, 0, buffer.Length, none));
			}
			Assert.True(await _FileSystem.MoveFileAsync(name, "b/y.txt", false, none));
			var moved = (await _FileSystem.GetFilesAsync("", "*", SearchOption.AllDirectories, true, none)).Single();
			Assert.True(await _FileSystem.DeleteFileAsync(moved.FullName, none));

			Assert.Equal(("0123456789", "6789"), (text, Encoding.ASCII.GetString(buffer, 0, 4)));
			// The listing gives the moved file's full name as its read URL under the base address,
			// and a length of 10 shows the move kept the content.
			Assert.Equal((_FileSystem.BaseAddress + "api/V1/NetFileSystem/Main/File/Read/b/y.txt", 10L), (moved.FullName, moved.Length));
			// Both files were deleted, so the store folder on disk must hold no files at all.
			Assert.Empty(Directory.GetFiles(_Store, "*", System.IO.SearchOption.AllDirectories));
		}
	}
}
