/*
 * Simulates a long job: ExecuteAsync waits ten times, each for a tenth of TotalWork in
 * milliseconds, and after each wait reports the cumulative work through the progress sink it
 * stores for Report.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.Tasks
{
	public sealed class DelayTask : MonitoredTaskBase, IProgress<long>
	{
		public override async Task ExecuteAsync(IProgress<MonitoredTaskProgress> progress, CancellationToken cancellationToken)
		{
			Progress = progress;

			for (int i = 0; i < 10; i++)
			{
				cancellationToken.ThrowIfCancellationRequested();
				// With TotalWork 1000 the waits are 100 ms each and the reports are 100, 200
				// through 1000; cancellation is checked only between waits.
				await Task.Delay((int)(TotalWork / 10));
				if (progress != null)
					Report((TotalWork * (i + 1)) / 10);
			}
		}

		public void Report(long value)
		{
			var value2 = new MonitoredTaskProgress
			{
				TaskId = this.TaskId,
				Description = "Delaying...",
				TotalWork = this.TotalWork,
				CompletedWork = value
			};
			Progress.Report(value2);
		}

		private IProgress<MonitoredTaskProgress> Progress { get; set; }
		private long TotalWork { get; set; }

		public DelayTask(long totalWork)
		{
			TotalWork = totalWork;
		}

		public DelayTask(long totalWork, string taskId)
			: this(totalWork)
		{
			TaskId = taskId;
		}
	}
}
