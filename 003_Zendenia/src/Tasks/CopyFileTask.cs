namespace Zendenia.Tasks
{
	#region Using Directives

using System;
using System.Threading;
using System.Threading.Tasks;
	using Zendenia.IO;

	#endregion

	/// <summary>
	/// Represents a task for copying a file.
	/// </summary>
	public sealed class CopyFileTask : MonitoredTaskBase, IProgress<FileProgress>
	{
		/// <summary>
		/// Executes the task.
		/// </summary>
		/// <param name="progress">An <see cref="IProgress{T}"/> that report the progress of the task.</param>
		/// <param name="cancellationToken">A <see cref="CancellationToken"/> that represent the cancellation request.</param>
		public override async Task ExecuteAsync(IProgress<MonitoredTaskProgress> progress, CancellationToken cancellationToken)
		{
			// Setup
			this.Progress = progress;

			// Action
			await StorageGroupManager.CopyFileAsync(this.SourceStorageManager, this.SourcePath, this.DestinationStorageManager, this.DestinationPath, this, cancellationToken).ConfigureAwait(false);
		}

		#region IProgress<FileProgress> Members

		/// <summary>
		/// The copy operation reports to this task as an IProgress&lt;FileProgress&gt;, and each
		/// report is converted here into a MonitoredTaskProgress for the caller. A null value is
		/// dropped rather than forwarded.
		/// </summary>
		void IProgress<FileProgress>.Report(FileProgress value)
		{
			// Setup
			if (value == null)
				return;

			// Action
			var resultValue = new MonitoredTaskProgress
			{
				TaskId = this.TaskId,
				Description = this.GetDescription(),
				TotalWork = value.Length,
				CompletedWork = value.Position
			};
			// Progress is assigned only in ExecuteAsync, so reports must arrive after that
			// assignment. If the caller passed a null progress, the report is dropped.
			if (this.Progress != null)
				this.Progress.Report(resultValue);
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// This holds the caller's progress sink for the current run. Running the same instance
		/// again replaces it.
		/// </summary>
		private IProgress<MonitoredTaskProgress> Progress { get; set; }
		private StorageManager SourceStorageManager { get; set; }
		private StorageManager DestinationStorageManager { get; set; }
		private String SourcePath { get; set; }
		private String DestinationPath { get; set; }
		/// <summary>
		/// MessageFormat is optional. When it is null or whitespace, GetDescription falls back to
		/// the fixed "Copying ... to ..." text.
		/// </summary>
		private String MessageFormat { get; set; }

		#endregion

		#region Private Functions

		/// <summary>
		/// Gets a description of the task.
		/// </summary>
		private String GetDescription()
		{
			// Action
			if (!String.IsNullOrWhiteSpace(this.MessageFormat))
				return this.MessageFormat.Replace("{SourcePath}", this.SourcePath).Replace("{DestinationPath}", this.DestinationPath).Replace("{SourceName}", System.IO.Path.GetFileName(this.SourcePath)).Replace("{DestinationName}", System.IO.Path.GetFileName(this.DestinationPath));
			// This fallback is used only when no usable MessageFormat was supplied. For example,
			// with source "a/x.txt" and destination "b/x.txt", it yields "Copying a/x.txt to
			// b/x.txt".
			return "Copying " + this.SourcePath + " to " + this.DestinationPath;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Instantiates a new instance of the Zendenia.Tasks.CopyFileTask class.
		/// </summary>
		/// <param name="sourceStorageManager">A <see cref=" Zendenia.IO.StorageManager"/> that holds information about the source file.</param>
		/// <param name="sourcePath">A string that specifies the path to the source file.</param>
		/// <param name="destinationStorageManager">A <see cref=" Zendenia.IO.StorageManager"/> that holds information about the destination file.</param>
		/// <param name="destinationPath">A string that specifies the path to the destination file.</param>
		public CopyFileTask(StorageManager sourceStorageManager, String sourcePath, StorageManager destinationStorageManager, String destinationPath)
		{
			// Action
			this.SourceStorageManager = sourceStorageManager;
			// Paths are stored as given, without validation. The placeholders {SourceName} and
			// {DestinationName} are produced by applying Path.GetFileName to these values.
			this.SourcePath = sourcePath;
			this.DestinationStorageManager = destinationStorageManager;
			this.DestinationPath = destinationPath;
		}

		/// <summary>
		/// Instantiates a new instance of the Zendenia.Tasks.CopyFileTask class.
		/// </summary>
		/// <param name="sourceStorageManager">A <see cref=" Zendenia.IO.StorageManager"/> that holds information about the source file.</param>
		/// <param name="sourcePath">A string that specifies the path to the source file.</param>
		/// <param name="destinationStorageManager">A <see cref=" Zendenia.IO.StorageManager"/> that holds information about the destination file.</param>
		/// <param name="destinationPath">A string that specifies the path to the destination file.</param>
		/// <param name="messageFormat">A string that specifies the format for displaying a message for the task.</param>
		public CopyFileTask(StorageManager sourceStorageManager, String sourcePath, StorageManager destinationStorageManager, String destinationPath, String messageFormat) : this(sourceStorageManager, sourcePath, destinationStorageManager, destinationPath)
		{
			// Action
			this.MessageFormat = messageFormat;
		}

		/// <summary>
		/// Instantiates a new instance of the Zendenia.Tasks.CopyFileTask class.
		/// </summary>
		/// <param name="sourceStorageManager">A <see cref=" Zendenia.IO.StorageManager"/> that holds information about the source file.</param>
		/// <param name="sourcePath">A string that specifies the path to the source file.</param>
		/// <param name="destinationStorageManager">A <see cref=" Zendenia.IO.StorageManager"/> that holds information about the destination file.</param>
		/// <param name="destinationPath">A string that specifies the path to the destination file.</param>
		/// <param name="messageFormat">A string that specifies the format for displaying a message for the task.</param>
		/// <param name="taskId">A string that specified identifies the task.</param>
		public CopyFileTask(StorageManager sourceStorageManager, String sourcePath, StorageManager destinationStorageManager, String destinationPath, String messageFormat, String taskId) : this(sourceStorageManager, sourcePath, destinationStorageManager, destinationPath, messageFormat)
		{
			// Action
			this.TaskId = taskId;
		}

		#endregion
	}
}
