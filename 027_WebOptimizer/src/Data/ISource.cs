/*
 * Describes a source: a path with search patterns, ignored files and a subfolder flag, which
 * belongs to one task through TaskId and Task.
 */
using Zendenia.Data;
using WebOptimizer.Data.Model;

namespace WebOptimizer.Data
{
	public interface ISource : IDataRowContextProvider
	{
		#region Properties

		string IgnoredFiles { get; set; }

		bool IncludeSubfolders { get; set; }

		bool IsEnabled { get; set; }

		string Path { get; set; }

		string SearchPatterns { get; set; }

		/// <summary>
		/// SourceId is nullable while TaskId is not, so every source carries a task id.
		/// </summary>
		int? SourceId { get; set; }

		int TaskId { get; set; }

		ITask Task { get; set; }

		#endregion
	}
}
