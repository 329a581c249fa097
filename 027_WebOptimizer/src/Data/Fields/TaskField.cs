/*
 * Names the single-valued fields of a task; ITask's Sources collection has no entry here.
 */
namespace WebOptimizer.Data.Fields
{
	public enum TaskField
	{
		IsEnabled,

		Path,

		TaskId,

		TaskTypeId,
	}
}
