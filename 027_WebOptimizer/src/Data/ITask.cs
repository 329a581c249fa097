/*
 * Describes a task: an enabled flag, a path, a nullable id, its TaskType and the sources that
 * belong to it.
 */
using System.Collections.Generic;
using Zendenia.Data;

namespace WebOptimizer.Data
{
	public interface ITask : IDataRowContextProvider
	{
		#region Properties

		bool IsEnabled { get; set; }

		string Path { get; set; }

		int? TaskId { get; set; }

		TaskType TaskTypeId { get; set; }

		IEnumerable<ISource> Sources { get; set; }

		#endregion
	}
}
