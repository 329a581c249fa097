/*
 * Holds one loaded source list and one task list and looks entities up by id through dictionaries
 * built from those lists on first use. Replacing a list through its private setter clears that
 * list's index, so the next lookup rebuilds the index from the new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Collections;

namespace WebOptimizer.Net.Services.V1.Caching
{
	public class EntityCache
	{
		#region Methods - Source

		public void LoadSourceCache(SourceCollection item)
		{
			LoadSourceCache(item, false);
		}

		public void LoadSourceCache(SourceCollection item, bool refresh)
		{
			// Without refresh, the first list loaded is kept and later calls do nothing. With
			// refresh, the list is replaced and its index is invalidated.
			if (SourceCache == null || refresh) SourceCache = item;
		}

		#endregion

		#region Methods - Task

		public void LoadTaskCache(TaskCollection item)
		{
			LoadTaskCache(item, false);
		}

		public void LoadTaskCache(TaskCollection item, bool refresh)
		{
			if (TaskCache == null || refresh) TaskCache = item;
		}

		#endregion

		#region Methods - Source

		public Source FindSource(Int32 sourceId)
		{
			return FindSource(sourceId, false);
		}

		public Source FindSource(Int32 sourceId, bool refresh)
		{
			// The result is null when no sources are loaded or the id is not in the index.
			if (SourceIndex == null) return null;
			Source item;
			if (SourceIndex.TryGetValue(sourceId, out item)) return item;
			return null;
		}

		#endregion

		#region Methods - Task

		public Task FindTask(Int32 taskId)
		{
			return FindTask(taskId, false);
		}

		public Task FindTask(Int32 taskId, bool refresh)
		{
			if (TaskIndex == null) return null;
			Task item;
			if (TaskIndex.TryGetValue(taskId, out item)) return item;
			return null;
		}

		#endregion

		#region Properties

		SourceCollection _SourceCache;
		TaskCollection _TaskCache;
		Dictionary<Int32, Source> _SourceIndex;
		Dictionary<Int32, Task> _TaskIndex;

		/// <summary>
		/// Clearing the index here keeps lookups consistent with whichever list is current.
		/// </summary>
		public SourceCollection SourceCache { get { return _SourceCache; } private set { _SourceCache = value; _SourceIndex = null; } }
		public TaskCollection TaskCache { get { return _TaskCache; } private set { _TaskCache = value; _TaskIndex = null; } }
		/// <summary>
		/// The index is built on first read. Every cached source must have a SourceId, because
		/// reading Value of a null id throws.
		/// </summary>
		public Dictionary<Int32, Source> SourceIndex { get { if (_SourceIndex == null) { if (SourceCache != null) SourceIndex = SourceCache.ToDictionary(i => i.SourceId.Value, true); } return _SourceIndex; } private set { _SourceIndex = value; } }
		public Dictionary<Int32, Task> TaskIndex { get { if (_TaskIndex == null) { if (TaskCache != null) TaskIndex = TaskCache.ToDictionary(i => i.TaskId.Value, true); } return _TaskIndex; } private set { _TaskIndex = value; } }

		#endregion
	}
}
