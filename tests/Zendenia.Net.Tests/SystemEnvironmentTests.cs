/*
 * Checks two environment features by running real processes. One test starts an executable shell
 * script through the launcher manager and waits for the file it leaves behind. The other starts
 * the Program assembly under mono and reads the version and time it prints, separated by '|'.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Zendenia.Net.Tests
{
	public class SystemEnvironmentTests
	{
		[Fact]
		public async Task ExecutableIsLaunched()
		{
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			var script = Path.Combine(folder, "touch.sh");
			// The script creates a marker file named after its own path ($0), so the test can see
			// that it ran without reading its output.
			System.IO.File.WriteAllText(script, "#!/bin/sh\ntouch \"$0.done\"\n");
			// The executable bit lets the launcher run the script directly, and WaitForExit makes
			// sure chmod has finished before the launch.
			Process.Start("chmod", "+x " + script).WaitForExit();
			try
			{
				Assert.True(await SystemContext.Current.LauncherManager.LaunchFileAsync(script));
				// Polls up to 100 times at 50 ms, about five seconds, because the launched process
				// runs on its own after the returned task completes.
				for (var i = 0; i < 100 && !System.IO.File.Exists(script + ".done"); i++)
					await Task.Delay(50);
				Assert.True(System.IO.File.Exists(script + ".done"));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void PackageGivesTheInstalledDateAndVersionOfTheProgram()
		{
			// CodeBase: the tests may run from a shadow copy of the assembly, without its neighbours.
			var program = new Uri(typeof(Program).Assembly.CodeBase).LocalPath;
			var start = new ProcessStartInfo("mono", "\"" + program + "\"") { RedirectStandardOutput = true, UseShellExecute = false };
			string[] output;
			using (var process = Process.Start(start))
			{
				// The first part of the output is the version and the second a round-trip date.
				output = process.StandardOutput.ReadToEnd().Trim().Split('|');
				process.WaitForExit();
			}
			Assert.Equal(typeof(Program).Assembly.GetName().Version.ToString(), output[0]);
			var linked = System.IO.File.GetLastWriteTimeUtc(program);
			// The printed time must fall between ten minutes before and one second after the
			// assembly file's last write time.
			Assert.InRange(DateTime.Parse(output[1], null, DateTimeStyles.RoundtripKind), linked.AddMinutes(-10), linked.AddSeconds(1));
		}
	}
}
