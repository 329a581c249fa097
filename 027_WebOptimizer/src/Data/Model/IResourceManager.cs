/*
 * Creates source and task entities and their collections, and adds, removes or clears items in
 * those collections. IEnumerable has no add or remove of its own, so callers make these changes
 * through the methods here.
 */
using System.Collections.Generic;
using Zendenia.Data;

namespace WebOptimizer.Data.Model
{
	public interface IResourceManager
	{
		#region Methods

		ISource CreateSource(DataRowState? dataRowState);

		ITask CreateTask(DataRowState? dataRowState);

		IEnumerable<ISource> CreateSourceCollection();

		IEnumerable<ITask> CreateTaskCollection();

		void Add(IEnumerable<ISource> items, ISource item);

		void Add(IEnumerable<ITask> items, ITask item);

		void Clear(IEnumerable<ISource> items);

		void Clear(IEnumerable<ITask> items);

		void Remove(IEnumerable<ISource> items, ISource item);

		void Remove(IEnumerable<ITask> items, ITask item);

		#endregion
	}
}
