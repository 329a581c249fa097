/*
 * Runs the built console program as a child process in a fresh temp folder and checks the bundles
 * it writes. The constructor lays out the source tree that every test uses. Run starts the program
 * there with stdin closed and returns everything it printed, and Read and Write resolve paths
 * inside the folder. Dispose deletes the folder recursively. One test works on the task collection
 * types directly, without starting the program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using WebOptimizer.Net.Services.V1;
using Xunit;
using Zendenia.Data;

namespace WebOptimizer.Tests
{
	/// <summary>
	/// Runs the console program as its users do, with its own config, in a temp folder: two script
	/// folders, one with a subfolder, ignored .min and .debug files, and a style folder.
	/// </summary>
	public class ProgramTests : IDisposable
	{
		/// <summary>
		/// The expected style bundle: site.css followed by sub/box.css, minified, with #ff0000
		/// shortened to #f00 and the .min.css file left out.
		/// </summary>
		private const string MinifiedStyles = "body{color:#f00}.box{padding:10px}";

		/// <summary>
		/// xUnit creates a new instance for each test, so with a new GUID each time every test gets
		/// its own folder.
		/// </summary>
		private readonly string _Folder = Path.Combine(Path.GetTempPath(), "WebOptimizer.Tests." + Guid.NewGuid().ToString("N"));

		public ProgramTests()
		{
			// The leading comment lets the js test check that comments are dropped from the
			// output.
			Write("scripts/app.js", "// application\nfunction add(first, second) {\n    return first + second;\n}\n");
			Write("scripts/sub/util.js", "function greet(name) {\n    var message = 'Hello, ' + name;\n    return message;\n}\n");
			Write("scripts/app.min.js", "var minIgnored = 1;");
			Write("lib/library.js", "var library = { version: '1.0' };\n");
			Write("lib/library.debug.js", "var debugIgnored = 1;");
			Write("styles/site.css", "body {\n    color: #ff0000;\n}\n");
			Write("styles/sub/box.css", ".box {\n    padding: 10px;\n}\n");
			Write("styles/site.min.css", ".minIgnored { color: blue; }");
			Directory.CreateDirectory(Combine("out"));
		}

		public void Dispose()
		{
			Directory.Delete(_Folder, true);
		}

		[Fact]
		public void JsMode_BundlesEverySourceFolderAndSubfolderMinified_SkippingIgnoredFilesAndMissingFolders()
		{
			// The arguments are mode, output path, then source folders. A folder that does not
			// exist is among the sources, and the run still ends with Done.
			Assert.EndsWith("Done.\n", Run("js out/site.min.js scripts missing lib"));

			var script = Read("out/site.min.js");
			Assert.Contains("function add(", script);
			Assert.Contains("function greet(", script);
			// The library object comes out without spaces and with double quotes, which shows the
			// lib folder was bundled.
			Assert.Contains("library={version:\"1.0\"}", script);
			// Both the .min.js and the .debug.js contents contain Ignored, so its absence shows
			// neither file was bundled.
			Assert.DoesNotContain("Ignored", script);
			Assert.DoesNotContain("application", script);
			// No newline anywhere: the whole bundle is one line.
			Assert.DoesNotContain("\n", script);
		}

		[Fact]
		public void CssMode_BundlesEverySourceFileMinified_SkippingMinFiles()
		{
			Assert.EndsWith("Done.\n", Run("css out/site.min.css styles"));
			// The bundle equals the whole constant, so the subfolder file is included and nothing
			// else is.
			Assert.Equal(MinifiedStyles, Read("out/site.min.css"));
		}

		[Fact]
		public void ConfigMode_RunsEveryTaskOfTheFile_ABlankIgnoredFilesIgnoringNone()
		{
			Write("tasks.json", Tasks());

			Assert.EndsWith("Done.\n", Run("config tasks.json"));
			var script = Read("out/tasks.min.js");
			Assert.Contains("function add(", script);
			// lib's IgnoredFiles is blank in the task file, so library.debug.js is bundled here,
			// while js mode leaves it out.
			Assert.Contains("debugIgnored=1", script);
			// The scripts source does not set IncludeSubfolders, so sub/util.js is not bundled.
			Assert.DoesNotContain("greet", script);
			// The style source sets IncludeSubfolders, giving the same output as css mode.
			Assert.Equal(MinifiedStyles, Read("out/tasks.min.css"));
		}

		[Fact]
		public void DataFileMode_PrintsTheUsageWithoutTheDataFile_AndRunsItsTasksWithIt()
		{
			// With no arguments and no data file in the folder, the program prints its usage and
			// writes no bundle.
			Assert.StartsWith("Usage 1:", Run(""));
			Assert.False(File.Exists(Combine("out/tasks.min.js")));

			// DataFilePath in the program's config names this file in the current folder.
			Write("WebOptimizer.json", Tasks());
			Assert.EndsWith("Done.\n", Run(""));
			Assert.Contains("function add(", Read("out/tasks.min.js"));
			Assert.Equal(MinifiedStyles, Read("out/tasks.min.css"));
		}

		[Fact]
		public void TaskCollection_CopiesEveryTaskWithItsSources_AndImportMergesByKey()
		{
			var tasks = new TaskCollection { new Task { TaskId = 1, Path = "a.js", Sources = new SourceCollection { new Source { SourceId = 1, Path = "x" }, new Source { SourceId = 2, Path = "y" } } } };

			var copy = tasks.Copy(CopySettings.FullCopyAll());
			Assert.Equal(new[] { "x", "y" }, copy.Single().Sources.Select(item => item.Path));

			tasks[0].Path = "b.js";
			tasks[0].Sources[1].Path = "z";
			tasks.Add(new Task { TaskId = 2, Path = "c.css" });
			// Import matches tasks by key. Task 1 takes the new path and its changed source, and
			// task 2, which the copy lacks, is added.
			copy.Import(tasks, CopySettings.FullCopyAll());
			Assert.Equal(new[] { "b.js", "c.css" }, copy.Select(item => item.Path));
			// Sources merge by key the same way, so the second source's path becomes z.
			Assert.Equal(new[] { "x", "z" }, copy[0].Sources.Select(item => item.Path));
		}

		/// <summary>
		/// A task list as the UI saves it: a script task whose second source has a blank
		/// IgnoredFiles and no subfolders, and a style task.
		/// </summary>
		private static string Tasks()
		{
			var tasks = new TaskCollection
			{
				new Task { IsEnabled = true, Path = "out/tasks.min.js", TaskTypeId = Data.TaskType.CompressJavascript, Sources = new SourceCollection
				{
					new Source { IsEnabled = true, Path = "scripts", SearchPatterns = "*.js", IgnoredFiles = ".min.js" },
					new Source { IsEnabled = true, Path = "lib", SearchPatterns = "*.js", IgnoredFiles = "" },
				} },
				new Task { IsEnabled = true, Path = "out/tasks.min.css", TaskTypeId = Data.TaskType.CompressorCss, Sources = new SourceCollection
				{
					new Source { IsEnabled = true, Path = "styles", SearchPatterns = "*.css", IgnoredFiles = ".min.css", IncludeSubfolders = true },
				} },
			};
			// Returned as serialized text, ready to be written to a file for the program to read.
			return Zendenia.SystemContext.Current.Serializer.Serialize(tasks);
		}

		/// <summary>
		/// Starts the program in the temp folder and returns what it prints.
		/// </summary>
		private string Run(string arguments)
		{
			// The program is looked for in the test run's base folder, next to the test assembly.
			var program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebOptimizer.TestClient.exe");
			// The path is quoted so that a base folder containing spaces stays a single argument;
			// the remaining arguments are passed as given.
			var startInfo = new ProcessStartInfo("mono", "\"" + program + "\" " + arguments)
			{
				WorkingDirectory = _Folder,
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			};
			using (var process = Process.Start(startInfo))
			{
				// Closing stdin at once means a program that reads input gets end of stream
				// instead of waiting.
				process.StandardInput.Close();
				// Output is read to the end before WaitForExit, so a full output pipe cannot block
				// the program while the test waits for it to exit.
				var output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}

		private string Combine(string path)
		{
			return Path.Combine(_Folder, path);
		}

		private string Read(string path)
		{
			return File.ReadAllText(Combine(path));
		}

		private void Write(string path, string content)
		{
			// Creates any missing parent folders, so nested paths such as scripts/sub/util.js can
			// be written directly.
			Directory.CreateDirectory(Path.GetDirectoryName(Combine(path)));
			File.WriteAllText(Combine(path), content);
		}
	}
}
