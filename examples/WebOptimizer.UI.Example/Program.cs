// Example host of WebOptimizer.UI (029): does what a desktop host does (presenter, regions, dialogs), without views, and drives the task list view model the way a user would.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Zendenia.UI;
using Zendenia.UI.Bootstrap;
using Zendenia.UI.Configuration;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Navigation;
using Zendenia.UI.Presenters;
using Zendenia.UI.ViewModels;
using Zendenia.UI.Views;
using WebOptimizer.UI.ViewModels;

namespace WebOptimizer.UI.Example
{
	/// <summary>
	/// Copies the sample folder (scripts, styles and a data file with one style task) to a work
	/// folder, starts the application, opens the data file, adds a script task with one source,
	/// saves the list and runs the new task and then all tasks.
	/// </summary>
	internal static class Program
	{
		#region Host

		/// <summary>
		/// Keeps the view shown in each region.
		/// </summary>
		private class Regions : IRegionManager
		{
			/// <summary>
			/// Keyed without regard to case, so "CenterContent" and "centercontent" name the same
			/// region. ShowView overwrites whatever the region held, so each region keeps only its
			/// latest view, and Main reads the task list view back from this dictionary.
			/// </summary>
			public readonly System.Collections.Generic.Dictionary<string, object> Views = new System.Collections.Generic.Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			/// <summary>
			/// Regions are not nested inside containers here: the container passed in comes back
			/// unchanged.
			/// </summary>
			public object GetRegionContainer(object container, string regionName) { return container; }
			/// <summary>
			/// Gives null rather than an empty array when nothing has been shown in the region.
			/// </summary>
			public object[] GetViews(object container, string regionName) { return this.Views.TryGetValue(regionName, out var view) ? new[] { view } : null; }
			public bool RemoveView(object container, string regionName) { return this.Views.Remove(regionName); }
			public bool ShowView(object container, string regionName, object view) { this.Views[regionName] = view; return true; }
			public bool CanShowView(object container, string regionName) { return true; }
		}

		/// <summary>
		/// A view with nothing to display: it only carries its view model, which Main reaches
		/// through the ViewModel property.
		/// </summary>
		private class View : ViewManager, IViewModelProvider
		{
			public IViewModel ViewModel { get; set; }
		}

		private class Presenter : RegionPresenterBase, IMvxViewPresenter
		{
			/// <summary>
			/// The presenter serves as its own main window, and CloseApplication does nothing, so a
			/// request to close leaves the example running.
			/// </summary>
			public override object MainWindow { get { return this; } }
			public override void CloseApplication() { }
			public override object CreateView(MvxViewModelRequest request)
			{
				// Only the request's view model type is used; Activator needs a public
				// parameterless constructor and throws without one.
				var viewModel = (IMvxViewModel)Activator.CreateInstance(request.ViewModelType);
				var view = new View() { ViewModel = (IViewModel)viewModel };
				// Start runs before the view is returned, so the view model is already started by
				// the time the view lands in its region.
				viewModel.Start();
				return view;
			}
		}

		/// <summary>
		/// Answers the file dialogs with the names the example sets, and prints every message.
		/// </summary>
		private class Dialogs : IFileDialog, IMessageDialog
		{
			/// <summary>
			/// Main sets this before each call that opens a dialog; string.Join below throws
			/// ArgumentNullException while it is still null.
			/// </summary>
			public string[] OpenFileNames;
			public string SaveFileName;

			public Task OpenFilesAsync(OpenFileDialogContext context)
			{
				Console.WriteLine("  open dialog -> " + string.Join(", ", this.OpenFileNames));
				foreach (var fileName in this.OpenFileNames)
					context.FileNames.Add(fileName);
				return Task.FromResult(true);
			}
			public Task SaveFileAsync(SaveFileDialogContext context)
			{
				Console.WriteLine("  save dialog -> " + this.SaveFileName);
				context.FileName = this.SaveFileName;
				return Task.FromResult(true);
			}
			public Task ShowMessageAsync(MessageContext message)
			{
				Console.WriteLine("  message: " + message.Title + ": " + message.Message);
				// Takes the default option, else the first, the way pressing Enter would; a
				// message that offers no options gets no answer.
				if (message.MessageOptions.Count > 0)
					message.Answers.Add(message.MessageOptions.DefaultMessageOption ?? message.MessageOptions[0]);
				return Task.FromResult(true);
			}
		}

		#endregion

		private static void Main()
		{
			// Deleted first so every run starts from the sample files alone; File.Copy below
			// throws on a file that already exists.
			var folder = Path.Combine(Path.GetTempPath(), "WebOptimizer.UI.Example");
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			var sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample");
			foreach (var file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
			{
				// Cuts the sample folder and its separator off the path, so a file at
				// sample/scripts/x.js lands at scripts/x.js under the work folder.
				var target = Path.Combine(folder, file.Substring(sample.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			// The tasks write only into an existing folder.
			Directory.CreateDirectory(Path.Combine(folder, "out"));
			// From here on, relative names such as out/app.min.js and WebOptimizer.json resolve
			// against the work folder.
			Environment.CurrentDirectory = folder;
			Console.WriteLine("Work folder: " + folder);

			// What the host registers; the compressors come from the <unity> section of the exe's config.
			var regions = new Regions();
			var dialogs = new Dialogs();
			// The one Dialogs object fills three of the dialog manager's slots, so file dialogs
			// and messages are both answered by it.
			Zendenia.UI.SystemContext.Current = new Zendenia.UI.SystemContext()
			{
				ApplicationManager = new ApplicationManager(),
				NavigationManager = new NavigationManager(),
				ConfigurationContext = new ConfigurationContext(regions),
				DialogManager = new DialogManager(dialogs, null, dialogs, dialogs, null, null, null)
			};
			new MessengerPluginBootstrap().Run();
			// Every view model shown by the application reaches the Presenter above through this
			// dispatcher, so it must be registered before the app starts.
			Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxViewDispatcher(new Presenter(), null));
			EventManager.IsEnabled = true;
			new App();
			Mvx.Resolve<IMvxAppStart>().Start();
			Zendenia.UI.SystemContext.Current.ApplicationManager.SetupCompleted = true;

			// Relies on the start having put the task list view into the CenterContent region; the
			// dictionary indexer throws KeyNotFoundException otherwise.
			var viewModel = (TaskCollectionViewModel)((View)regions.Views["CenterContent"]).ViewModel;
			Print("Started (no data file configured)", viewModel);
			// Prints each offered task type's name together with its numeric value.
			Console.WriteLine("  task types offered: " + string.Join(", ", viewModel.TaskTypes.Select(o => o.Key + " = " + (int)o.Value)));

			dialogs.OpenFileNames = new[] { Path.Combine(folder, "WebOptimizer.json") };
			// The open dialog answers with the copied data file, and Wait blocks until the list
			// has loaded.
			viewModel.LoadAsync().Wait();
			Print("Opened WebOptimizer.json", viewModel);

			viewModel.AddTask();
			// Sets the path on ActiveTask, so this relies on AddTask making the new task the
			// active one; the same holds for AddSource and ActiveSource below.
			viewModel.ActiveTask.Path = "out/app.min.js";
			viewModel.AddSource();
			Print("Added a task (path set to out/app.min.js) and a source", viewModel);
			viewModel.ActiveSource.Path = "scripts";
			Print("Set the source's path to scripts", viewModel);

			// The save dialog answers with the file that was opened, so the save overwrites it in
			// the work folder.
			dialogs.SaveFileName = Path.Combine(folder, "WebOptimizer.json");
			viewModel.DoSaveAsync().Wait();
			Print("Saved", viewModel);
			Console.WriteLine("  WebOptimizer.json: " + File.ReadAllText("WebOptimizer.json"));

			// Runs only the active task, the script task added above.
			viewModel.ExecuteTaskAsync().Wait();
			Console.WriteLine("Ran the active task");
			PrintOutput();

			// Deleted so that the listing after running all tasks shows the file written afresh,
			// not the one left by the single run.
			File.Delete("out/app.min.js");
			viewModel.ExecuteAllTaskAsync().Wait();
			Console.WriteLine("Ran all tasks");
			PrintOutput();
		}

		private static void Print(string step, TaskCollectionViewModel viewModel)
		{
			Console.WriteLine(step + ": " + viewModel.ActiveEntity.Count + " task(s), savable " + viewModel.IsSavable);
			foreach (var task in viewModel.ActiveEntity)
			{
				// The active task and the active source are marked with "* ", so each step's
				// output shows what the view model has selected.
				Console.WriteLine("  " + (task == viewModel.ActiveTask ? "* " : "  ") + task.TaskTypeId + " -> " + task.Path + (task.IsEnabled ? "" : " (disabled)"));
				foreach (var source in task.Sources)
					Console.WriteLine("      " + (source == viewModel.ActiveSource ? "* " : "  ") + source.Path + " " + source.SearchPatterns + (source.IncludeSubfolders ? " with subfolders" : "") + ", ignoring " + source.IgnoredFiles);
			}
		}

		private static void PrintOutput()
		{
			// Sorted so the listing does not depend on the order in which the file system returns
			// files.
			foreach (var file in Directory.GetFiles("out").OrderBy(o => o))
				Console.WriteLine("  " + file + ": " + File.ReadAllText(file));
		}
	}
}
