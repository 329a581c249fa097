/*
 * Runs a collection of monitored tasks and acts as the progress sink for them through IProgress.
 * ExecuteAsync marks the item Running, prepares a cancellation token source and stamps the start
 * time, then hands itself and the token to the task collection. Each progress report updates the
 * current time, percentage, estimated total and remaining time and speed, then raises a changed or
 * completed event for the reporting task id. Cancel and ExecuteAsync share the token source, and
 * Dispose releases it. Initialize copies display settings from a dialog context and appends its
 * tasks, which are the tasks a later ExecuteAsync runs.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Public entity for the Zendenia.UI.Entities.MonitoredTaskItem type.
	/// </summary>
	public sealed class MonitoredTaskItem : BusinessBase, IDisposable, IProgress<Zendenia.Tasks.MonitoredTaskProgress>
	{
		#region Events

		public event EventHandler<Zendenia.Tasks.MonitoredTaskEventArgs> MonitoredTaskChanged;

		public event EventHandler<Zendenia.Tasks.MonitoredTaskEventArgs> MonitoredTaskCompleted;

		#endregion

		#region Properties

		public string Description
		{
			set
			{
				_Description = value;
				OnPropertyChanged("Description", true, true);
			}
			get
			{
				return _Description;
			}
		}
		private string _Description;

		public double Progress
		{
			set
			{
				_Progress = value;
				OnPropertyChanged("Progress", true, true);
			}
			get
			{
				return _Progress;
			}
		}
		private double _Progress;

		public DateTime StartTime
		{
			set
			{
				// Stored through GetValidUniversalDateTime with DateTimeKind.Utc and read back
				// through GetValidDateTime, and CompletedTime subtracts the getter results, not
				// the raw fields.
				_StartTime = Business.ValidationManager.GetValidUniversalDateTime(value, DateTimeKind.Utc);
				OnPropertyChanged("StartTime", true, true);
			}
			get
			{
				return Business.ValidationManager.GetValidDateTime(_StartTime);
			}
		}
		private DateTime _StartTime;

		public DateTime CurrentTime
		{
			set
			{
				_CurrentTime = Business.ValidationManager.GetValidUniversalDateTime(value, DateTimeKind.Utc);
				OnPropertyChanged("CurrentTime", true, true);
				// CompletedTime and CompletedTimeText are derived from CurrentTime, so their
				// notifications are raised here; the StartTime setter raises none for them.
				OnPropertyChanged("CompletedTime", true, false);
				OnPropertyChanged("CompletedTimeText", true, false);
			}
			get
			{
				return Business.ValidationManager.GetValidDateTime(_CurrentTime);
			}
		}
		private DateTime _CurrentTime;

		public TimeSpan CompletedTime
		{
			get
			{
				// Elapsed run time; ExecuteAsync sets both times equal, so this is zero until the
				// first report.
				return CurrentTime - StartTime;
			}
		}

		public string CompletedTimeText
		{
			get
			{
				// A format string that TimeSpan cannot parse makes this getter throw
				// FormatException.
				return CompletedTime.ToString(TimeFormat, CultureInfo.CurrentCulture);
			}
		}

		public TimeSpan? TotalTime
		{
			set
			{
				_TotalTime = value;
				OnPropertyChanged("TotalTime", true, true);
				OnPropertyChanged("TotalTimeText", true, false);
			}
			get
			{
				return _TotalTime;
			}
		}
		private TimeSpan? _TotalTime;

		public string TotalTimeText
		{
			get
			{
				// Null until a report carries usable work counts, and reset to null when one does
				// not.
				if (TotalTime == null)
					return null;
				return TotalTime.Value.ToString(TimeFormat, CultureInfo.CurrentCulture);
			}
		}

		public TimeSpan? TimeLeft
		{
			set
			{
				_TimeLeft = value;
				OnPropertyChanged("TimeLeft", true, true);
				OnPropertyChanged("TimeLeftText", true, false);
			}
			get
			{
				return _TimeLeft;
			}
		}
		private TimeSpan? _TimeLeft;

		public string TimeLeftText
		{
			get
			{
				if (TimeLeft == null)
					return null;
				return TimeLeft.Value.ToString(TimeFormat, CultureInfo.CurrentCulture);
			}
		}

		public string TimeFormat
		{
			set
			{
				_TimeFormat = value;
				OnPropertyChanged("TimeFormat", true, true);
			}
			get
			{
				return _TimeFormat;
			}
		}
		private string _TimeFormat;

		public double? Speed
		{
			set
			{
				_Speed = value;
				OnPropertyChanged("Speed", true, true);
				OnPropertyChanged("SpeedText", true, false);
			}
			get
			{
				return _Speed;
			}
		}
		private double? _Speed;

		/// <summary>
		/// Multiplies completed work in the Speed calculation; it stays 0 unless set or copied by
		/// Initialize, in which case Speed is always 0.
		/// </summary>
		public double SpeedFactor
		{
			set
			{
				_SpeedFactor = value;
				OnPropertyChanged("SpeedFactor", true, true);
			}
			get
			{
				return _SpeedFactor;
			}
		}
		private double _SpeedFactor;

		public string SpeedFormat
		{
			set
			{
				_SpeedFormat = value;
				OnPropertyChanged("SpeedFormat", true, true);
			}
			get
			{
				return _SpeedFormat;
			}
		}
		private string _SpeedFormat;

		public string SpeedText
		{
			get
			{
				if (Speed == null)
					return null;
				return Speed.Value.ToString(SpeedFormat, CultureInfo.CurrentCulture);
			}
		}

		public string SpeedUnit
		{
			set
			{
				_SpeedUnit = value;
				OnPropertyChanged("SpeedUnit", true, true);
			}
			get
			{
				return _SpeedUnit;
			}
		}
		private string _SpeedUnit;

		public bool ShowProgress
		{
			set
			{
				_ShowProgress = value;
				OnPropertyChanged("ShowProgress", true, true);
			}
			get
			{
				return _ShowProgress;
			}
		}
		/// <summary>
		/// The visibility and cancel flags default to true until Initialize overwrites them.
		/// </summary>
		private bool _ShowProgress = true;

		public bool ShowSpeed
		{
			set
			{
				_ShowSpeed = value;
				OnPropertyChanged("ShowSpeed", true, true);
			}
			get
			{
				return _ShowSpeed;
			}
		}
		private bool _ShowSpeed = true;

		public bool ShowTime
		{
			set
			{
				_ShowTime = value;
				OnPropertyChanged("ShowTime", true, true);
			}
			get
			{
				return _ShowTime;
			}
		}
		private bool _ShowTime = true;

		public bool ShowTimeLeft
		{
			set
			{
				_ShowTimeLeft = value;
				OnPropertyChanged("ShowTimeLeft", true, true);
			}
			get
			{
				return _ShowTimeLeft;
			}
		}
		private bool _ShowTimeLeft = true;

		public bool CanCancel
		{
			set
			{
				_CanCancel = value;
				OnPropertyChanged("CanCancel", true, true);
			}
			get
			{
				return _CanCancel;
			}
		}
		private bool _CanCancel = true;

		public Exception Exception
		{
			set
			{
				_Exception = value;
				OnPropertyChanged("Exception", true, true);
			}
			get
			{
				return _Exception;
			}
		}
		private Exception _Exception;

		public Zendenia.Tasks.TaskStatus Status
		{
			set
			{
				_Status = value;
				OnPropertyChanged("Status", true, true);
			}
			get
			{
				return _Status;
			}
		}
		private Zendenia.Tasks.TaskStatus _Status;

		public Zendenia.Tasks.MonitoredTaskCollection Tasks
		{
			get
			{
				// Created on first access, so this getter never returns null.
				if (_Tasks == null)
					_Tasks = new Zendenia.Tasks.MonitoredTaskCollection();
				return _Tasks;
			}
		}
		private Zendenia.Tasks.MonitoredTaskCollection _Tasks;

		/// <summary>
		/// Shared by ExecuteAsync, which creates it, and by Cancel and Dispose.
		/// </summary>
		private CancellationTokenSource TokenSource
		{
			get;
			set;
		}

		#endregion

		#region Methods

		public void Dispose()
		{
			if (TokenSource != null)
			{
				TokenSource.Dispose();
				TokenSource = null;
			}
			// Dispose also empties Tasks, so a later ExecuteAsync runs nothing until tasks are
			// added again.
			Tasks.Clear();
			GC.SuppressFinalize(this);
		}

		public bool Cancel()
		{
			// Cancels only a running item that allows it, and otherwise returns false. Status is
			// set to Canceled before the token is signalled, so the run reaches the same state
			// when it catches the cancellation.
			if (Status == Zendenia.Tasks.TaskStatus.Running == true && CanCancel == true)
			{
				Status = Zendenia.Tasks.TaskStatus.Canceled;
				Exception = null;
				TokenSource.Cancel();
				return true;
			}
			return false;
		}

		public async Task<bool> ExecuteAsync(bool executeTasksAsOne)
		{
			if (Tasks == null)
				return false;
			// Blocks a second concurrent run on the same item.
			if (Status == Zendenia.Tasks.TaskStatus.Running == true)
				return false;
			Status = Zendenia.Tasks.TaskStatus.Running;
			// An existing token source is reused unless it has been canceled, in which case a
			// fresh one is created. Dispose nulls it, and the next run then creates a fresh one.
			if (TokenSource == null || TokenSource.IsCancellationRequested)
				TokenSource = new CancellationTokenSource();
			StartTime = DateTime.UtcNow;
			// Copies StartTime rather than reading the clock again, so CompletedTime starts at
			// exactly zero.
			CurrentTime = StartTime;
			try
			{
				// Both collection methods receive this item as the progress sink, so their reports
				// arrive in the Report method below.
				if (executeTasksAsOne == true)
					await Tasks.ExecuteAsOneAsync(this, TokenSource.Token);
				else
					await Tasks.ExecuteAsync(this, TokenSource.Token);
				Status = Zendenia.Tasks.TaskStatus.RanToCompletion;
			}
			catch (OperationCanceledException)
			{
				// TaskCanceledException derives from OperationCanceledException and lands here as
				// well; any other exception is kept and the run becomes Faulted.
				Status = Zendenia.Tasks.TaskStatus.Canceled;
			}
			catch (Exception ex)
			{
				Exception = ex;
				Status = Zendenia.Tasks.TaskStatus.Faulted;
			}
			// The final description follows the outcome. ExecuteAsync returns true for any run it
			// started, whatever the result, so callers read Status to learn the outcome.
			switch (Status)
			{
				case Zendenia.Tasks.TaskStatus.Canceled:
					Description = "Canceled";
					break;
				case Zendenia.Tasks.TaskStatus.Faulted:
					// The user-facing message for the stored exception comes from the current
					// system context.
					Description = Zendenia.SystemContext.Current.UserExceptionManager.GetMessage(Exception);
					break;
				default:
					Description = "Done";
					break;
			}
			return true;
		}

		public void Initialize(Zendenia.UI.Dialogs.ProgressDialogContext context)
		{
			if (context == null)
				return;
			// Writes backing fields directly, so none of these assignments raise property
			// notifications. AddRange appends, so calling this twice adds the context's tasks
			// twice.
			_SpeedFactor = context.SpeedFactor;
			_SpeedFormat = context.SpeedFormat;
			_SpeedUnit = context.SpeedUnit;
			_TimeFormat = context.TimeFormat;
			_ShowProgress = context.ShowProgress;
			_ShowSpeed = context.ShowSpeed;
			_ShowTime = context.ShowTime;
			_ShowTimeLeft = context.ShowTimeLeft;
			_CanCancel = context.CanCancel;
			this.Tasks.AddRange(context.Tasks);
		}

		private void OnMonitoredTaskChanged(string taskId)
		{
			// Matches the first task with the reported id; an unknown id raises no event.
			var task = Tasks.Where(o => o.TaskId == taskId).FirstOrDefault();
			if (task != null)
			{
				var eventArgs = new Zendenia.Tasks.MonitoredTaskEventArgs(task);
				OnMonitoredTaskChanged(eventArgs);
			}
		}

		private void OnMonitoredTaskChanged(Zendenia.Tasks.MonitoredTaskEventArgs args)
		{
			if (MonitoredTaskChanged != null)
				MonitoredTaskChanged(this, args);
		}

		private void OnMonitoredTaskCompleted(string taskId)
		{
			var task = Tasks.Where(o => o.TaskId == taskId).FirstOrDefault();
			if (task != null)
			{
				var eventArgs = new Zendenia.Tasks.MonitoredTaskEventArgs(task);
				OnMonitoredTaskCompleted(eventArgs);
			}
		}

		private void OnMonitoredTaskCompleted(Zendenia.Tasks.MonitoredTaskEventArgs args)
		{
			if (MonitoredTaskCompleted != null)
				MonitoredTaskCompleted(this, args);
		}

		void IProgress<Zendenia.Tasks.MonitoredTaskProgress>.Report(Zendenia.Tasks.MonitoredTaskProgress value)
		{
			// A null report throws before any state changes.
			if (value == null)
				throw new ArgumentNullException("value");
			// Every report advances CurrentTime, even one without usable work counts.
			CurrentTime = DateTime.UtcNow;
			// Both counts must be positive, which keeps the divisions below away from zero work.
			if (value.TotalWork > 0 && value.CompletedWork > 0)
			{
				// Percentage from 0 to 100; for example, 25 of 100 units gives 25.
				Progress = (double)value.CompletedWork * 100 / (double)value.TotalWork;
				// Scales elapsed time by TotalWork/CompletedWork: 30 s elapsed with 25 of 100
				// units done gives 120 s total. The product is computed in double, so a large
				// TotalWork does not overflow the long.
				TotalTime = new TimeSpan((long)(CompletedTime.Ticks * ((double)value.TotalWork / value.CompletedWork)));
				TimeLeft = TotalTime.Value - CompletedTime;
				// Work units per second scaled by SpeedFactor; 25 units in 30 s with a factor of 1
				// gives about 0.83.
				Speed = (double)value.CompletedWork * SpeedFactor / CompletedTime.TotalSeconds;
				Description = value.Description;
				// Equal counts mark the reporting task as finished; any other positive pair raises
				// a change event.
				if (value.TotalWork != value.CompletedWork)
					OnMonitoredTaskChanged(value.TaskId);
				else
					OnMonitoredTaskCompleted(value.TaskId);
			}
			else
			{
				// Without usable counts, progress drops to 0 and the estimates become null, so
				// their text properties return null.
				Progress = 0;
				TotalTime = null;
				TimeLeft = null;
				Speed = null;
				Description = value.Description;
			}
		}

		#endregion
	}
}
