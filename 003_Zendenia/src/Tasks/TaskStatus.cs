namespace Zendenia.Tasks
{
	/// <summary>
	/// The state of a monitored run; Created is the zero value, before the run starts.
	/// </summary>
	public enum TaskStatus
	{
		Created,
		Running,
		RanToCompletion,
		Canceled,
		Faulted
	}
}
