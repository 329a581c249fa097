using System;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.Tasks
{
	/// <summary>
	/// A task that reports its progress under its TaskId and can be cancelled.
	/// </summary>
	public interface IMonitoredTask
	{
		string TaskId { get; }

		Task ExecuteAsync(IProgress<MonitoredTaskProgress> progress, CancellationToken cancellationToken);
	}
}
