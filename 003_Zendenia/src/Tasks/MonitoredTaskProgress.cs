namespace Zendenia.Tasks
{
	/// <summary>
	/// Provides progress information for tasks.
	/// </summary>
	public class MonitoredTaskProgress
	{
		/// <summary>
		/// Gets or sets a string that identifies the task.
		/// </summary>
		public string TaskId { get; set; }

		/// <summary>
		/// Gets or sets a string that describes the task.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets a value that represents the total work in a task.
		/// </summary>
		public long TotalWork { get; set; }

		/// <summary>
		/// Gets or sets a value that represents the work that has been completed on for a task.
		/// </summary>
		public long CompletedWork { get; set; }
	}
}
