/*
 * Defines the shared base for tasks that run asynchronously and report progress: derived classes
 * implement ExecuteAsync, and TaskId is passed through the validation manager whenever it is set.
 * MonitoredTaskEventArgs carries one such task to event handlers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.Tasks
{
	public class MonitoredTaskEventArgs : EventArgs
	{
		public IMonitoredTask MonitoredTask { get; set; }

		public MonitoredTaskEventArgs(IMonitoredTask monitoredTask)
		{
			MonitoredTask = monitoredTask;
		}
	}

	public abstract class MonitoredTaskBase : IMonitoredTask
	{
		#region Declarations

		/// <summary>
		/// Starts empty so TaskId is non-null for tasks built without an id.
		/// </summary>
		private string _TaskId = string.Empty;

		#endregion

		#region Properties

		public string TaskId
		{
			get { return _TaskId; }
			protected set
			{
				value = Zendenia.Business.ValidationManager.GetValidString(value, false, null);
				_TaskId = value;
			}
		}

		#endregion

		#region Constructors

		protected MonitoredTaskBase()
		{
		}

		protected MonitoredTaskBase(string taskId)
		{
			this.TaskId = taskId;
		}

		#endregion

		#region  Methods                                                                        

		public abstract Task ExecuteAsync(IProgress<MonitoredTaskProgress> progress, CancellationToken cancellationToken);

		#endregion
	}
}
