/*
 * Keeps an editable list of tasks, each with its own sources, and loads and saves that list as
 * serialized text in a file. LoadItemAsync and LoadAsync read a service-layer TaskCollection, copy
 * it into entities, give every task a Sources collection and call AcceptChanges. SaveItemAsync
 * reverses this, writing to the configured data path or, if no file exists there, to a file the
 * user picks. ActiveTask and ActiveSource hold the current selection, and setting a task selects
 * its first source. Commands add tasks and sources, and run one task or all of them by serializing
 * each into an ExecuteTaskJob.
 */
using System;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

using MvvmCross.Core.ViewModels;

using Zendenia.UI;

using WebOptimizer.UI.Entities;

namespace WebOptimizer.UI.ViewModels
{
	public class TaskCollectionViewModel : Core.EntityListViewModelBase<TaskCollection, Entities.Task>
	{
		#region Privates/Internals

		#endregion

		#region Constructors/Destructors
		#endregion

		#region Overrides

		protected override string ViewModelResource { get { return WebOptimizer.Data.Model.DomainObject.Task.ToString(); } }

		protected override Task<Entities.Task> GetNewItemAsync()
		{
			// The base class's request for a new item is answered at once, wrapped in an already
			// completed task.
			return System.Threading.Tasks.Task.FromResult(Entities.Model.ResourceManager.Current.CreateTask(null));
		}

		#endregion

		#region Properties

		private Zendenia.Data.KeyValueCollection<string, Data.TaskType> _TaskTypes;
		public Zendenia.Data.KeyValueCollection<string, Data.TaskType> TaskTypes
		{
			get
			{
				// The list is built from the enum on first read, and it is assigned through the
				// setter so bindings get a change notification.
				if (_TaskTypes == null)
					TaskTypes = Zendenia.Data.KeyValueManager.FromEnum<Data.TaskType>();
				return _TaskTypes;
			}
			set
			{
				_TaskTypes = value;
				this.RaisePropertyChanged(() => TaskTypes);
			}
		}

		private Entities.Source _ActiveSource;
		public Entities.Source ActiveSource
		{
			get
			{
				return _ActiveSource;
			}
			set
			{
				_ActiveSource = value;
				this.RaisePropertyChanged(() => ActiveSource);
				// CanEditSource is computed from ActiveSource, so it has to be re-announced
				// whenever the source changes.
				this.RaisePropertyChanged(() => CanEditSource);
			}
		}

		private Entities.Task _ActiveTask;
		public Entities.Task ActiveTask
		{
			get
			{
				return _ActiveTask;
			}
			set
			{
				_ActiveTask = value;
				this.RaisePropertyChanged(() => ActiveTask);
				this.RaisePropertyChanged(() => CanEditTask);
				// A null task, or one with no sources, leaves ActiveSource at its previous value.
				if (_ActiveTask != null)
				{
					if (_ActiveTask.Sources != null && _ActiveTask.Sources.Count > 0)
						ActiveSource = _ActiveTask.Sources[0];
				}
			}
		}

		public bool CanEditSource
		{
			get
			{
				return ActiveSource != null;
			}
		}

		public bool CanEditTask
		{
			get
			{
				return ActiveTask != null;
			}
		}

		#endregion

		#region Commands

		public System.Windows.Input.ICommand AddSourceCommand
		{
			get
			{
				return new MvvmCross.Core.ViewModels.MvxCommand(() => AddSource());
			}
		}

		public void AddSource()
		{
			// ActiveTask and its Sources must be non-null, or this throws. The new source uses
			// JavaScript defaults and points at the folder that holds the task's file.
			var item = new Entities.Source
			{
				 IgnoredFiles = ".intellisense.js|.debug.js|.min.js"
				,IncludeSubfolders = true
				,IsEnabled = true
				,SearchPatterns = "*.js"
				,Path = System.IO.Path.GetDirectoryName(ActiveTask.Path)
			};

			ActiveTask.Sources.Add(item);
			// Only a source added while nothing is selected becomes the selection automatically.
			if (ActiveSource == null)
				ActiveSource = item;
		}

		public System.Windows.Input.ICommand AddTaskCommand
		{
			get
			{
				return new MvvmCross.Core.ViewModels.MvxCommand(() => AddTask());
			}
		}

		public void AddTask()
		{
			// Sources is created here so that a later AddSource on this task has a collection to
			// add to.
			var item = new Entities.Task
			{
				IsEnabled = true
				,TaskTypeId = Data.TaskType.CompressJavascript
				,Sources = new SourceCollection()
			};

			ActiveEntity.Add(item);
			if (ActiveTask == null)
				ActiveTask = item;
		}

		public System.Windows.Input.ICommand ExecuteTaskCommand
		{
			get
			{
				return new MvxCommand( async () => {	await ExecuteTaskAsync();	});
			}
		}

		public async Task ExecuteTaskAsync()
		{
			// The busy scope covers the run and any error dialog, and it ends when the using block
			// disposes it.
			using(var busyManager = new Zendenia.Data.BusyManager(this))
			{
				try
				{
					var job = new Workflow.ExecuteTaskJob();
					// The job gets the task as serialized settings text rather than as an object.
					job.Settings = Zendenia.SystemContext.Current.Serializer.Serialize(ActiveTask);
					await job.ExecuteAsync();
				}
				catch(Exception ex)
				{
					await Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Execution Failed", ex);
				}
			}
		}

		public System.Windows.Input.ICommand ExecuteAllTaskCommand
		{
			get
			{
				return new MvxCommand( async () => {	await ExecuteAllTaskAsync();	});
			}
		}

		public async Task ExecuteAllTaskAsync()
		{
			using(var busyManager = new Zendenia.Data.BusyManager(this))
			{
				try
				{
					var job = new Workflow.ExecuteTaskJob();
					// One job is reused and its settings are replaced for each task, so tasks run
					// one after another. The first exception stops the remaining tasks and shows a
					// single dialog.
					foreach(var item in ActiveEntity)
					{
						job.Settings = Zendenia.SystemContext.Current.Serializer.Serialize(item);
						await job.ExecuteAsync();
					}
				}
				catch(Exception ex)
				{
					await Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Execution Failed", ex);
				}
			}
		}

		public System.Windows.Input.ICommand LoadCommand
		{
			get
			{
				return new MvxCommand( async () => {	await LoadAsync();	});
			}
		}

		public async Task LoadAsync()
		{
			var fileNames = await Zendenia.UI.SystemContext.Current.DialogManager.OpenFilesAsync(new Zendenia.UI.Dialogs.OpenFileDialogContext());
			// A cancelled dialog, several selected files or a missing file does nothing.
			if (fileNames != null && fileNames.Length == 1 && await Zendenia.SystemContext.Current.FileSystemManager.FileExistsAsync(fileNames[0]))
			{
				var serializedData = await Zendenia.SystemContext.Current.FileSystemManager.ReadAllTextAsync(fileNames[0]);
				var item = Zendenia.SystemContext.Current.Serializer.Deserialize<WebOptimizer.Net.Services.V1.TaskCollection>(serializedData);
				var tasks = SystemContext.Current.EntityFacade.TaskManager.Copy(item, Zendenia.Data.CopySettings.FullCopyAll());
				foreach (var v in tasks)
				{
					// This matches the normalization in LoadItemAsync, so AddSource never meets a
					// null Sources.
					if (v.Sources == null)
						v.Sources = new SourceCollection();
				}
				SystemContext.Current.EntityFacade.TaskManager.AcceptChanges(tasks);
				ActiveEntity = tasks;
				// The old selection refers to the replaced collection, so both are cleared.
				// Clearing ActiveTask does not touch ActiveSource, which is why ActiveSource is
				// cleared separately.
				ActiveSource = null;
				ActiveTask = null;
			}
		}

		#endregion

		#region Methods

		protected override async Task<TaskCollection> LoadItemAsync()
		{
			TaskCollection item;

			// With no data file yet, the view model starts from an empty collection.
			if (await Zendenia.SystemContext.Current.FileSystemManager.FileExistsAsync(WebOptimizer.SystemContext.Current.ConfigurationContext.ConfigurationSettings.DataFilePath))
			{
				var fileContents = await Zendenia.SystemContext.Current.FileSystemManager.ReadAllTextAsync(WebOptimizer.SystemContext.Current.ConfigurationContext.ConfigurationSettings.DataFilePath);
				var baseItem = Zendenia.SystemContext.Current.Serializer.Deserialize<WebOptimizer.Net.Services.V1.TaskCollection>(fileContents);
				item = SystemContext.Current.EntityFacade.TaskManager.Copy(baseItem, Zendenia.Data.CopySettings.FullCopyAll());
			}
			else
				item = new TaskCollection();

			foreach (var v in item)
			{
				if (v.Sources == null)
					v.Sources = new SourceCollection();
			}
			SystemContext.Current.EntityFacade.TaskManager.AcceptChanges(item);

			return item;
		}

		protected override async Task<TaskCollection> SaveItemAsync(TaskCollection item)
		{
			SystemContext.Current.EntityFacade.TaskManager.AcceptChanges(item);
			// The copy is what gets serialized, not the entity collection that is bound to the
			// view.
			var otherItem = WebOptimizer.SystemContext.Current.EntityFacade.TaskManager.Copy(item, Zendenia.Data.CopySettings.FullCopyAll());
			var serializedData = Zendenia.SystemContext.Current.Serializer.Serialize(otherItem);

			// Choosing a file here does not change the configured path, so the next save asks for
			// a file again. A blank name skips writing, but the item is still returned.
			if (await Zendenia.SystemContext.Current.FileSystemManager.FileExistsAsync(WebOptimizer.SystemContext.Current.ConfigurationContext.ConfigurationSettings.DataFilePath))
				await Zendenia.SystemContext.Current.FileSystemManager.WriteAllTextAsync(WebOptimizer.SystemContext.Current.ConfigurationContext.ConfigurationSettings.DataFilePath, serializedData);
			else
			{
				var fileName = await Zendenia.UI.SystemContext.Current.DialogManager.SaveFileAsync();
				if (!string.IsNullOrWhiteSpace(fileName))
					await Zendenia.SystemContext.Current.FileSystemManager.WriteAllTextAsync(fileName, serializedData);
			}
			return item;
		}

		protected override async Task StartAsync()
		{
			await DoLoadAsync();
		}

		#endregion
	}
}
