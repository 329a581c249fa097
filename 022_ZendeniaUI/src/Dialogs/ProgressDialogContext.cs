/*
 * Configures a progress dialog that monitors a set of tasks: what to display (progress, speed,
 * elapsed and remaining time), whether the user may cancel, when the dialog closes by itself, and
 * settable Status and Exception values. Two factories give presets, a general one with speed
 * hidden and one for files that shows speed in kB/s.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using Zendenia.Tasks;

namespace Zendenia.UI.Dialogs
{
	/// <summary>
	/// Contains information about the progress dialog.
	/// </summary>
	public sealed class ProgressDialogContext
	{
		#region Private Fields

		/// <summary>
		/// Created lazily by the Tasks getter, so Tasks never returns null.
		/// </summary>
		private MonitoredTaskCollection _Tasks;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the title of the task dialog.
		/// </summary>
		public string Title { get; set; }
		/// <summary>
		/// The file preset pairs a factor of 1/1024.0 with the unit kB/s, while the general preset
		/// uses 0 and hides speed.
		/// </summary>
		public double SpeedFactor { get; set; }
		public string SpeedFormat { get; set; }
		public string SpeedUnit { get; set; }
		/// <summary>
		/// Gets or sets the time format.
		/// </summary>
		public string TimeFormat { get; set; }
		/// <summary>
		/// Gets or sets whether the user is allowed to cancel the operation.
		/// </summary>
		public bool CanCancel { get; set; }
		/// <summary>
		/// Gets or sets whether the task dialog should automatically close if all tasks are completed.
		/// </summary>
		public bool CloseWhenFinished { get; set; }
		/// <summary>
		/// Gets or sets whether the task dialog should automatically close if one of the tasks is faulted.
		/// </summary>
		public bool CloseWhenFaulted { get; set; }
		/// <summary>
		/// Gets or sets whether to display the progress status.
		/// </summary>
		public bool ShowProgress { get; set; }
		/// <summary>
		/// Gets or sets whether to display speed or efficiency status.
		/// </summary>
		public bool ShowSpeed { get; set; }
		/// <summary>
		/// Gets or sets whether to display elapsed time.
		/// </summary>
		public bool ShowTime { get; set; }
		/// <summary>
		/// Gets or sets whether to display remaining time for an operation.
		/// </summary>
		public bool ShowTimeLeft { get; set; }
		/// <summary>
		/// Gets or sets the status of the dialog.
		/// </summary>
		public Zendenia.Tasks.TaskStatus Status { get; set; }
		/// <summary>
		/// Gets the list of monitored task currently being monitored.
		/// </summary>
		public MonitoredTaskCollection Tasks
		{
			// The first read creates an empty collection and later reads return that same
			// instance, so tasks added through it stay with this context.
			get
			{
				if (_Tasks == null)
					_Tasks = new MonitoredTaskCollection();

				return _Tasks;
			}
		}
		/// <summary>
		/// Gets an exception that occured during one of the monitored tasks.
		/// </summary>
		public Exception Exception { get; set; }
		/// <summary>
		/// Gets or sets whether all the tasks should be executed as one task. Any progress status is merged and progress message are only taken from the running tasks.
		/// </summary>
		public bool ExecuteTasksAsOne { get; set; }

		#endregion
		#region Public Methods

		public static ProgressDialogContext NewProgressDialogContext(string title)
		{
			// The colons are escaped because TimeSpan custom formats need literal characters
			// escaped; 1 h 2 min 3 s would format as 01:02:03.
			return new ProgressDialogContext() {  CanCancel = true, Title = title, CloseWhenFaulted = false,
				CloseWhenFinished = true, SpeedFactor = 0, SpeedFormat = default(string), SpeedUnit = default(string), ShowProgress = true, ShowSpeed = false,
				ShowTime = true, ShowTimeLeft = true, TimeFormat = "hh\\:mm\\:ss" };
		}
		public static ProgressDialogContext NewFileProgressDialogContext(string title)
		{
			// SpeedFormat groups # digit placeholders in threes separated by spaces.
			return new ProgressDialogContext() { CanCancel = true, Title = title, CloseWhenFaulted = false,
				CloseWhenFinished = true, SpeedFactor = 1/1024.0, SpeedFormat = @"### ### ### ### ### ###", SpeedUnit = "kB/s", ShowProgress = true, ShowSpeed = true,
				ShowTime = true, ShowTimeLeft = true, TimeFormat = "hh\\:mm\\:ss" };
		}
		#endregion
	}
}
