/*
 * Names the relations that link a task to its sources.
 */
namespace WebOptimizer.Data.Relations
{
	public enum TaskRelation
	{
		Sources,

		SourcesTask,
	}
}
