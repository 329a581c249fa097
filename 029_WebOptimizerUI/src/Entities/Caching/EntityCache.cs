/*
 * Holds one loaded collection of sources and one of tasks, and builds id-keyed dictionaries over
 * them for lookup only when first needed. A Load method stores a collection only when none is held
 * or refresh is true. Storing a collection drops the matching index, and the next read of the
 * index property, or the next Find call, rebuilds it from the new collection. Find returns null
 * when nothing is loaded or the id is absent.
 */
using System.Collections.Generic;
using System.Linq;
using Delegates = WebOptimizer.UI.Entities;
using Zendenia;
using Zendenia.Collections;

namespace WebOptimizer.UI.Entities.Caching
{
    public class EntityCache : Zendenia.UI.Entities.EntityCacheBase
    {
		#region Fields
        private SourceCollection _SourceCache = null;
		private TaskCollection _TaskCache = null;
		private Dictionary<int, Source> _SourceIndex = null;
		private Dictionary<int, Task> _TaskIndex = null;
		#endregion

		#region Events
		#endregion

		#region Properties
        /// <summary>
        /// Gets or sets the cached <see cref="WebOptimizer.UI.Entities.SourceCollection"/> instance.
        /// </summary>
        public SourceCollection SourceCache
        {
            get { return _SourceCache; }
            // Clearing the index here keeps it from pointing at the previous collection; only
            // SourceCache raises a change notification, not SourceIndex.
            private set
            {
                _SourceCache = value;
                _SourceIndex = null;

                this.OnPropertyChanged("SourceCache");
            }
        }
        /// <summary>
        /// Gets or sets the cached <see cref="WebOptimizer.UI.Entities.TaskCollection"/> instance.
        /// </summary>
        public TaskCollection TaskCache
        {
            get { return _TaskCache; }
            private set
            {
                _TaskCache = value;
                _TaskIndex = null;

                this.OnPropertyChanged("TaskCache");
            }
        }
        public Dictionary<int, Source> SourceIndex
        {
            get
            {
                if (_SourceIndex == null)
                {
                    // With no cache loaded the index stays null and is tried again on every read.
                    // Every cached source needs a SourceId, because .Value on a null int? throws.
                    if (SourceCache != null)
                        SourceIndex = SourceCache.ToDictionary((o) => o.SourceId.Value, true);
                }
                return _SourceIndex;
            }
            private set
            {
                _SourceIndex = value;
                this.OnPropertyChanged("SourceIndex");
            }
        }
        public Dictionary<int, Task> TaskIndex
        {
            get
            {
                if (_TaskIndex == null)
                {
                    if (TaskCache != null)
                        TaskIndex = TaskCache.ToDictionary((o) => o.TaskId.Value, true);
                }
                return _TaskIndex;
            }
            private set
            {
                _TaskIndex = value;
                this.OnPropertyChanged("TaskIndex");
            }
        }
		#endregion

        #region Methods
        public void LoadSourceCache(SourceCollection item)
        {            
            LoadSourceCache(item, false);
        }
        /// <summary>
        /// Example: after LoadSourceCache(a), a later LoadSourceCache(b) keeps a;
        /// LoadSourceCache(b, true) replaces it and resets the index.
        /// </summary>
        public void LoadSourceCache(SourceCollection item, bool refresh)
        {
            if (SourceCache == null || refresh)
                SourceCache = item;            
        }
        public void LoadTaskCache(TaskCollection item)
        {
            LoadTaskCache(item, false);
        }
        public void LoadTaskCache(TaskCollection item, bool refresh)
        {
            if (TaskCache == null || refresh)
                TaskCache = item;            
        }
        public Source FindSource(int sourceId)
        {
            return FindSource(sourceId, false);
        }
        /// <summary>
        /// Reading SourceIndex here triggers the build, so the first lookup after a load pays for
        /// building the dictionary.
        /// </summary>
        public Source FindSource(int sourceId, bool refresh)
        {
            if (SourceIndex == null)
                return null;

            Source item;
            if (SourceIndex.TryGetValue(sourceId, out item))
                return item;
            return null;
        }
        public Task FindTask(int taskId)
        {
            return FindTask(taskId, false);
        }
        /// <summary>
        /// Same lookup as FindSource: null when no task cache is loaded or the id is not in the
        /// index.
        /// </summary>
        public Task FindTask(int taskId, bool refresh)
        {
            if (TaskIndex == null)
                return null;

            Task item;
            if (TaskIndex.TryGetValue(taskId, out item))
                return item;
            return null;
        }
        #endregion

        #region Event handlers
		#endregion
    }
}
