/*
 * Lists the two kinds of entity the data model handles: source and task.
 */
namespace WebOptimizer.Data.Model
{
	public enum DomainObject
	{
		Source,

		Task,
	}
}
