/*
 * Boots the UI application without windows and drives the task-list view model through load, edit,
 * save and run. The nested classes replace the windowing parts. The presenter builds a view holder
 * for each requested view model and starts it, the regions keep the last view shown under each
 * name, and the dialogs answer from preset file names and collect messages instead of showing
 * them. The constructor writes the sample files and installs the UI context, messenger, view
 * dispatcher and compressors before any test calls Start. Start creates App, runs its start, takes
 * the view model from the CenterContent region and waits until it has loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using WebOptimizer.IO.Compression;
using WebOptimizer.UI;
using WebOptimizer.UI.ViewModels;
using Xunit;
using Zendenia.UI;
using Zendenia.UI.Bootstrap;
using Zendenia.UI.Configuration;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Navigation;
using Zendenia.UI.Presenters;
using Zendenia.UI.ViewModels;
using Zendenia.UI.Views;
using Task = System.Threading.Tasks.Task;
using V1 = WebOptimizer.Net.Services.V1;

namespace WebOptimizer.Tests
{
	/// <summary>
	/// Starts the UI's App in a headless host (presenter, regions, and file and message dialogs
	/// that answer as set) and drives the task list view model on a temp folder of scripts and
	/// styles.
	/// </summary>
	public class TaskCollectionViewModelTests : IDisposable
	{
		#region Host

		private class Regions : IRegionManager
		{
			/// <summary>
			/// Keys ignore case, and only one view is kept per region name: a later ShowView
			/// replaces the earlier one.
			/// </summary>
			public readonly Dictionary<string, object> Views = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			public object GetRegionContainer(object container, string regionName) { return container; }
			/// <summary>
			/// Returns null, not an empty array, for a region that has no view.
			/// </summary>
			public object[] GetViews(object container, string regionName) { return this.Views.TryGetValue(regionName, out var view) ? new[] { view } : null; }
			public bool RemoveView(object container, string regionName) { return this.Views.Remove(regionName); }
			public bool ShowView(object container, string regionName, object view) { this.Views[regionName] = view; return true; }
			public bool CanShowView(object container, string regionName) { return true; }
		}

		private class View : ViewManager, IViewModelProvider
		{
			/// <summary>
			/// Lets a test get from the view found in a region to its view model.
			/// </summary>
			public IViewModel ViewModel { get; set; }
		}

		private class Presenter : RegionPresenterBase, IMvxViewPresenter
		{
			public override object MainWindow { get { return this; } }
			public override void CloseApplication() { }
			public override object CreateView(MvxViewModelRequest request)
			{
				// Activator.CreateInstance needs a public parameterless constructor, and the view
				// model is started before the view is returned.
				var viewModel = (IMvxViewModel)Activator.CreateInstance(request.ViewModelType);
				var view = new View() { ViewModel = (IViewModel)viewModel };
				viewModel.Start();
				return view;
			}
		}

		private class Dialogs : IFileDialog, IMessageDialog
		{
			/// <summary>
			/// The names the open dialog reports. Empty by default, so opening picks no file unless
			/// a test sets them.
			/// </summary>
			public string[] OpenFileNames = new string[0];
			/// <summary>
			/// Null until a test sets it, so the save dialog otherwise reports a null file name.
			/// </summary>
			public string SaveFileName;
			/// <summary>
			/// Every message the app shows is kept here; tests assert that it stays empty or check
			/// the single title.
			/// </summary>
			public readonly List<MessageContext> Messages = new List<MessageContext>();

			public Task OpenFilesAsync(OpenFileDialogContext context)
			{
				foreach (var fileName in this.OpenFileNames)
					context.FileNames.Add(fileName);
				// Completes at once, so the awaiting code carries on without any user input.
				return Task.FromResult(true);
			}
			public Task SaveFileAsync(SaveFileDialogContext context)
			{
				context.FileName = this.SaveFileName;
				return Task.FromResult(true);
			}
			public Task ShowMessageAsync(MessageContext message)
			{
				this.Messages.Add(message);
				return Task.FromResult(true);
			}
		}

		private readonly string _Folder = Path.Combine(Path.GetTempPath(), "WebOptimizer.Tests." + Guid.NewGuid().ToString("N"));
		private readonly Regions _Regions = new Regions();
		private readonly Dialogs _Dialogs = new Dialogs();

		public TaskCollectionViewModelTests()
		{
			Write("scripts/app.js", "function add(first, second) {\n    return first + second;\n}\n");
			Write("scripts/app.min.js", "var minIgnored = 1;");
			Write("styles/site.css", "body {\n    color: #ff0000;\n}\n");
			Directory.CreateDirectory(Combine("out"));

			// The same Dialogs object fills three of the DialogManager's arguments, and null fills
			// the rest.
			Zendenia.UI.SystemContext.Current = new Zendenia.UI.SystemContext()
			{
				ApplicationManager = new ApplicationManager(),
				NavigationManager = new NavigationManager(),
				ConfigurationContext = new ConfigurationContext(_Regions),
				DialogManager = new DialogManager(_Dialogs, null, _Dialogs, _Dialogs, null, null, null)
			};
			new MessengerPluginBootstrap().Run();
			// View requests reach the Presenter through this dispatcher; Start then finds the
			// resulting view in _Regions.
			Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxViewDispatcher(new Presenter(), null));
			EventManager.IsEnabled = true;
			// What a host's <unity> config section registers; a test run has no exe config.
			Zendenia.Services.ServiceLocator.Current.RegisterType(typeof(ICssCompressor), typeof(CssCompressor), true);
			Zendenia.Services.ServiceLocator.Current.RegisterType(typeof(IJavaScriptCompressor), typeof(JavaScriptCompressor), true);
			// Cleared so that a test starts without a data file unless it sets one, as the first
			// test does.
			SystemContext.Current.ConfigurationContext.ConfigurationSettings.DataFilePath = null;
		}

		public void Dispose()
		{
			// Cleared again because the configuration context outlives this test instance.
			SystemContext.Current.ConfigurationContext.ConfigurationSettings.DataFilePath = null;
			Directory.Delete(_Folder, true);
		}

		/// <summary>
		/// Runs the App and its AppStart, and returns the task list view model once it has loaded.
		/// </summary>
		private TaskCollectionViewModel Start()
		{
			new App();
			// Starting the app shows the task list view model in the CenterContent region.
			Mvx.Resolve<IMvxAppStart>().Start();
			var viewModel = (TaskCollectionViewModel)((View)_Regions.Views["CenterContent"]).ViewModel;
			// Loading can finish after Start returns, so this polls for up to 10 seconds until
			// ActiveEntity is set and fails the test if it never is.
			Assert.True(SpinWait.SpinUntil(() => viewModel.ActiveEntity != null, 10000));
			return viewModel;
		}

		#endregion

		[Fact]
		public async Task StartLoadsTheDataFile_AndSaveWritesTheEditsBackToIt()
		{
			var dataFile = TasksFile();
			SystemContext.Current.ConfigurationContext.ConfigurationSettings.DataFilePath = dataFile;

			var viewModel = Start();
			// The tasks keep the file's order, and the third task has no sources.
			Assert.Equal(new[] { "app.min.js", "site.min.css", "none.js" }, viewModel.ActiveEntity.Select(o => Path.GetFileName(o.Path)));
			Assert.Empty(viewModel.ActiveEntity[2].Sources);
			// Just loaded, so there is nothing to save yet.
			Assert.False(viewModel.IsSavable);

			viewModel.ActiveEntity[0].Sources[0].SearchPatterns = "*.ts|*.js";
			viewModel.ActiveEntity[2].IsEnabled = true;
			// Saves back to the configured data file.
			await viewModel.DoSaveAsync();

			var saved = Zendenia.SystemContext.Current.Serializer.Deserialize<V1.TaskCollection>(File.ReadAllText(dataFile));
			Assert.Equal("*.ts|*.js", saved[0].Sources[0].SearchPatterns);
			Assert.Equal(new[] { true, true, true }, saved.Select(o => o.IsEnabled));
			// TaskTypeId survives the round trip through the file.
			Assert.Equal(Data.TaskType.CompressorCss, saved[1].TaskTypeId);
			// No messages, so the save reported no error.
			Assert.Empty(_Dialogs.Messages);
		}

		[Fact]
		public async Task NewTasksAndSourcesHaveTheirDefaults_AndSavingWithoutADataFileWritesThePickedFile()
		{
			// Without a data file the list starts empty.
			var viewModel = Start();
			Assert.Empty(viewModel.ActiveEntity);

			viewModel.AddTask();
			var task = viewModel.ActiveTask;
			// A new task's defaults: enabled, the JavaScript type, and no sources.
			Assert.Equal(new object[] { true, Data.TaskType.CompressJavascript, 0 }, new object[] { task.IsEnabled, task.TaskTypeId, task.Sources.Count });
			task.Path = Combine("out/app.min.js");
			viewModel.AddSource();
			var source = viewModel.ActiveSource;
			// A new source takes the folder of the task's output path, the *.js pattern, three
			// ignored suffixes joined by |, and both flags true.
			Assert.Equal(new object[] { Combine("out"), "*.js", ".intellisense.js|.debug.js|.min.js", true, true }, new object[] { source.Path, source.SearchPatterns, source.IgnoredFiles, source.IncludeSubfolders, source.IsEnabled });
			// The selection stays on the first task and source.
			viewModel.AddTask();
			viewModel.AddSource();
			// The second AddTask and AddSource still add rows, as the saved counts 2 and 0 show,
			// but the active task and source do not move.
			Assert.Same(task, viewModel.ActiveTask);
			Assert.Same(source, viewModel.ActiveSource);

			// With no data file, saving asks the save dialog, which answers with this name.
			_Dialogs.SaveFileName = Combine("saved.json");
			await viewModel.DoSaveAsync();
			var saved = Zendenia.SystemContext.Current.Serializer.Deserialize<V1.TaskCollection>(File.ReadAllText(Combine("saved.json")));
			Assert.Equal(new[] { 2, 0 }, saved.Select(o => o.Sources.Count));
			Assert.Equal(".intellisense.js|.debug.js|.min.js", saved[0].Sources[1].IgnoredFiles);
		}

		[Fact]
		public async Task RunningTheActiveTaskWritesItsMinifiedFile_AndRunningAllTasksWritesEachEnabledTasksFile()
		{
			_Dialogs.OpenFileNames = new[] { TasksFile() };
			var viewModel = Start();
			// LoadAsync opens through the dialog, which answers with the tasks file.
			await viewModel.LoadAsync();
			viewModel.ActiveTask = viewModel.ActiveEntity[0];

			await viewModel.ExecuteTaskAsync();
			// Only the active task ran: the script is minified with short parameter names, and the
			// style output does not exist yet.
			Assert.Equal("function add(n,t){return n+t}", File.ReadAllText(Combine("out/app.min.js")));
			Assert.False(File.Exists(Combine("out/site.min.css")));

			await viewModel.ExecuteAllTaskAsync();
			Assert.Equal("body{color:#f00}", File.ReadAllText(Combine("out/site.min.css")));
			// The third task is disabled and has no sources, so it writes nothing.
			Assert.False(File.Exists(Combine("out/none.js")));
			Assert.Empty(_Dialogs.Messages);
		}

		[Fact]
		public async Task OpeningOtherThanOneExistingFileKeepsTheList_AndAFailingTaskIsReportedAndEndsTheRun()
		{
			var tasksFile = TasksFile();
			var viewModel = Start();
			var list = viewModel.ActiveEntity;
			_Dialogs.OpenFileNames = new[] { tasksFile, tasksFile };
			// Two files picked at once do not replace the list, and neither does one file that
			// does not exist.
			await viewModel.LoadAsync();
			_Dialogs.OpenFileNames = new[] { Combine("missing.json") };
			await viewModel.LoadAsync();
			// The same instance, not just equal content.
			Assert.Same(list, viewModel.ActiveEntity);

			_Dialogs.OpenFileNames = new[] { tasksFile };
			await viewModel.LoadAsync();
			Write("scripts/broken.js", "function (");
			// The invalid script makes the first task fail. One message titled Execution Failed is
			// shown, and the run stops before the style task, so neither bundle is written.
			await viewModel.ExecuteAllTaskAsync();
			Assert.Equal("Execution Failed", _Dialogs.Messages.Single().Title);
			Assert.False(File.Exists(Combine("out/app.min.js")));
			Assert.False(File.Exists(Combine("out/site.min.css")));
		}

		/// <summary>
		/// Writes a task list as the UI saves it: a script task, a style task, and a disabled task
		/// without sources.
		/// </summary>
		private string TasksFile()
		{
			// The first task leaves TaskTypeId unset and still produces minified script. The third
			// leaves IsEnabled at its default, which the first test has to turn on.
			var tasks = new V1.TaskCollection
			{
				new V1.Task { IsEnabled = true, Path = Combine("out/app.min.js"), Sources = new V1.SourceCollection { new V1.Source { IsEnabled = true, Path = Combine("scripts"), SearchPatterns = "*.js", IgnoredFiles = ".min.js" } } },
				new V1.Task { IsEnabled = true, Path = Combine("out/site.min.css"), TaskTypeId = Data.TaskType.CompressorCss, Sources = new V1.SourceCollection { new V1.Source { IsEnabled = true, Path = Combine("styles"), SearchPatterns = "*.css" } } },
				new V1.Task { Path = Combine("out/none.js") },
			};
			Write("tasks.json", Zendenia.SystemContext.Current.Serializer.Serialize(tasks));
			// The full path is returned so a test can give it to the open dialog or to
			// DataFilePath.
			return Combine("tasks.json");
		}

		private string Combine(string path)
		{
			return Path.Combine(_Folder, path);
		}

		private void Write(string path, string content)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Combine(path)));
			File.WriteAllText(Combine(path), content);
		}
	}
}
