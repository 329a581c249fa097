/*
 * Names each field of a source, one for each property of ISource.
 */
namespace WebOptimizer.Data.Fields
{
	public enum SourceField
	{
		IgnoredFiles,

		IncludeSubfolders,

		IsEnabled,

		Path,

		SearchPatterns,

		SourceId,

		TaskId,

		Task,
	}
}
