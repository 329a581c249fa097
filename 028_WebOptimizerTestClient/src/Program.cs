/*
 * Builds a collection of optimisation tasks and runs them one after another. The tasks come from
 * one of three places: the command line, a named configuration file or the data file path in the
 * configuration settings. With "js" or "css", a single task is built. Its destination is the
 * second argument and every further argument becomes a source folder searched recursively. Each
 * task is serialized into the settings of one shared job, which is then executed synchronously.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using WebOptimizer.Workflow;

namespace WebOptimizer.TestClient
{
	class Program
	{
		static void Main(string[] args)
		{
			try
			{
				Net.Services.V1.TaskCollection items = null;

				// Fewer than two arguments, including none, falls through to the data file; an
				// unrecognised mode matches no case and leaves items null, so nothing runs.
				if ((args != null) && (args.Length >= 2))
				{
					switch (args[0].ToUpperInvariant())
					{
						case "JS":
							items = new Net.Services.V1.TaskCollection();
							Net.Services.V1.Task taskJS = new Net.Services.V1.Task
							{
								TaskTypeId = Data.TaskType.CompressJavascript,
								IsEnabled = true,
								Path = args[1],
								Sources = new Net.Services.V1.SourceCollection(),
							};
							// Arguments from index 2 onward are source folders: for "js out.js a
							// b" the sources are a and b, while with only two arguments the task
							// gets no sources.
							for (int index = 2; index < args.Length; index++)
							{
								Net.Services.V1.Source source = new Net.Services.V1.Source
								{
									IgnoredFiles = ".intellisense.js|.debug.js|.min.js",
									IncludeSubfolders = true,
									IsEnabled = true,
									SearchPatterns = "*.js",
									Path = args[index],
								};
								taskJS.Sources.Add(source);
							}
							items.Add(taskJS);
							break;
						case "CSS":
							items = new Net.Services.V1.TaskCollection();
							Net.Services.V1.Task taskCSS = new Net.Services.V1.Task
							{
								TaskTypeId = Data.TaskType.CompressorCss,
								IsEnabled = true,
								Path = args[1],
								Sources = new Net.Services.V1.SourceCollection(),
							};
							for (int index = 2; index < args.Length; index++)
							{
								Net.Services.V1.Source source = new Net.Services.V1.Source
								{
									IgnoredFiles = ".min.css",
									IncludeSubfolders = true,
									IsEnabled = true,
									SearchPatterns = "*.css",
									Path = args[index],
								};
								taskCSS.Sources.Add(source);
							}
							items.Add(taskCSS);
							break;
						case "CONFIG":
							// If the file is missing, items stays null and the program ends
							// without any output.
							if (Zendenia.SystemContext.Current.FileSystemManager.FileExistsAsync(args[1]).Result == true)
							{
								string buffer = Zendenia.SystemContext.Current.FileSystemManager.ReadAllTextAsync(args[1]).Result;
								items = Zendenia.SystemContext.Current.Serializer.Deserialize<Net.Services.V1.TaskCollection>(buffer);
							}
							break;
					}
				}
				else
				{
					// From data file
					if (Zendenia.SystemContext.Current.FileSystemManager.FileExistsAsync
					(
						SystemContext.Current.ConfigurationContext.ConfigurationSettings.DataFilePath
					).Result)
					{
						string buffer = Zendenia.SystemContext.Current.FileSystemManager.ReadAllTextAsync
						(
							SystemContext.Current.ConfigurationContext.ConfigurationSettings.DataFilePath
						).Result;
						items = Zendenia.SystemContext.Current.Serializer.Deserialize<Net.Services.V1.TaskCollection>(buffer);
					}
					else
					{
						Console.WriteLine("Usage 1:");
						Console.WriteLine("WebOptimizer.TestClient.exe js <path to destination file> <path1 to source files> <path2 to source files> <path3 to source files> etc");
						Console.WriteLine();
						Console.WriteLine("Usage 2:");
						Console.WriteLine("WebOptimizer.TestClient.exe css <path to destination file> <path1 to source files> <path2 to source files> <path3 to source files> etc");
						Console.WriteLine();
						Console.WriteLine("Usage 3:");
						Console.WriteLine("WebOptimizer.TestClient.exe config <path to configuration file>");
						Console.WriteLine("You can create configuration files using the windows client.");
						Console.ReadLine();
					}
				}

				if (items != null)
				{
					ExecuteTasks(items);

					Console.WriteLine();
					Console.WriteLine("Done.");
				}
			}
			catch (Exception ex)
			{
				// Any failure, including one thrown while a task runs, is printed, and the console
				// waits for Enter before closing.
				Console.WriteLine(ex.ToString());
				Console.ReadLine();
			}
		}

		private static void ExecuteTasks(Net.Services.V1.TaskCollection items)
		{
			// One job is reused, with its Settings overwritten for each task, and Wait makes each
			// task finish before the next starts.
			ExecuteTaskJob job = new ExecuteTaskJob();
			foreach (Net.Services.V1.Task item in items)
			{
				Console.WriteLine("Creating: " + item.Path);
				job.Settings = Zendenia.SystemContext.Current.Serializer.Serialize(item);
				job.ExecuteAsync().Wait();
			}
		}
	}
}
