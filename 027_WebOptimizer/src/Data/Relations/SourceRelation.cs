/*
 * Names the relations that link a source to its task.
 */
namespace WebOptimizer.Data.Relations
{
	public enum SourceRelation
	{
		Task,

		TaskSources,
	}
}
