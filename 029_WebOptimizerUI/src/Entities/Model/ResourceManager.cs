/*
 * Creates source and task entities and their collections, and adds, removes or clears items in a
 * collection given only as an interface sequence. A shared instance is exposed through Current,
 * and the entity facade's base is built with it. The explicit interface members forward to the
 * public methods, so callers using the data interfaces still get the concrete entity types.
 */
using System;
using System.Collections.Generic;
using Zendenia.Data;

namespace WebOptimizer.UI.Entities.Model
{
    public class ResourceManager : WebOptimizer.Data.Model.IResourceManager
    {
		#region Fields
		/// <summary>
		/// Lazy with default settings builds the instance once, on the first read of Current, even
		/// when several threads read it at once; the public constructor still allows separate
		/// instances.
		/// </summary>
		private static readonly Lazy<ResourceManager> _Current = new Lazy<ResourceManager>(() => new ResourceManager());
		#endregion

		#region Constructors
		public ResourceManager()
		{
		}
		#endregion

		#region Properties
		public static ResourceManager Current
		{
			get { return _Current.Value; }
		}
		#endregion

		#region IResourceManager implementation
        public Source CreateSource(DataRowState? dataRowState)
        {
            return new Source(dataRowState);
        }
        public Task CreateTask(DataRowState? dataRowState)
        {
            return new Task(dataRowState);
        }
		public SourceCollection CreateSourceCollection()
		{
			return new SourceCollection();
		}
		public TaskCollection CreateTaskCollection()
		{
			return new TaskCollection();
		}
        /// <summary>
        /// Does nothing when the item is not a Source or the sequence is not a mutable collection
        /// of Source; a LINQ query result, for example, is left unchanged with no error.
        /// </summary>
        public void Add(IEnumerable<WebOptimizer.Data.ISource> items, WebOptimizer.Data.ISource item)
        {
            var item_Source = item as Source;
            if (item_Source == null)
                return;
            if (items is System.Collections.Generic.ICollection<Source> itemsOfSource)
                itemsOfSource.Add(item_Source);
        }
        public void Add(IEnumerable<WebOptimizer.Data.ITask> items, WebOptimizer.Data.ITask item)
        {
            var item_Task = item as Task;
            if (item_Task == null)
                return;
            if (items is System.Collections.Generic.ICollection<Task> itemsOfTask)
                itemsOfTask.Add(item_Task);
        }
        /// <summary>
        /// Clears only when the sequence is a mutable collection of Source; any other sequence is
        /// silently left as is.
        /// </summary>
        public void Clear(IEnumerable<WebOptimizer.Data.ISource> items)
        {
            if (items is System.Collections.Generic.ICollection<Source> itemsOfSource)
                itemsOfSource.Clear();
        }
        public void Clear(IEnumerable<WebOptimizer.Data.ITask> items)
        {
            if (items is System.Collections.Generic.ICollection<Task> itemsOfTask)
                itemsOfTask.Clear();
        }
        /// <summary>
        /// Same silent no-op rules as Add; removing an item the collection does not hold also
        /// changes nothing.
        /// </summary>
        public void Remove(IEnumerable<WebOptimizer.Data.ISource> items, WebOptimizer.Data.ISource item)
        {
            var item_Source = item as Source;
            if (item_Source == null)
                return;
            if (items is System.Collections.Generic.ICollection<Source> itemsOfSource)
                itemsOfSource.Remove(item_Source);
        }
        public void Remove(IEnumerable<WebOptimizer.Data.ITask> items, WebOptimizer.Data.ITask item)
        {
            var item_Task = item as Task;
            if (item_Task == null)
                return;
            if (items is System.Collections.Generic.ICollection<Task> itemsOfTask)
                itemsOfTask.Remove(item_Task);
        }
		#endregion

		#region WebOptimizer.Data.Model.IResourceManager implementation
		/// <summary>
		/// The returned concrete types satisfy the interface types, so no conversion is needed.
		/// </summary>
		WebOptimizer.Data.ISource WebOptimizer.Data.Model.IResourceManager.CreateSource(DataRowState? dataRowState)
		{
			return this.CreateSource(dataRowState);
		}
		WebOptimizer.Data.ITask WebOptimizer.Data.Model.IResourceManager.CreateTask(DataRowState? dataRowState)
		{
			return this.CreateTask(dataRowState);
		}
		IEnumerable<WebOptimizer.Data.ISource> WebOptimizer.Data.Model.IResourceManager.CreateSourceCollection()
		{
			return this.CreateSourceCollection();
		}
		IEnumerable<WebOptimizer.Data.ITask> WebOptimizer.Data.Model.IResourceManager.CreateTaskCollection()
		{
			return this.CreateTaskCollection();
		}
		#endregion
    }
}
