/*
 * Creates the service's concrete sources, tasks and their collections, and adds, removes or clears
 * items for the shared managers, which see only the interfaces. Each list operation narrows both
 * the item and the list to the concrete types and does nothing when either cast fails. A single
 * instance is shared through Current.
 */
using System;
using System.Collections.Generic;
using Zendenia.Data;
using WebOptimizer.Data;

namespace WebOptimizer.Net.Services.V1.Model
{
	public class ResourceManager : WebOptimizer.Data.Model.IResourceManager
	{
		#region Methods

		public Source CreateSource(DataRowState? dataRowState)
		{
			return new Source(false, dataRowState);
		}

		public Task CreateTask(DataRowState? dataRowState)
		{
			return new Task(false, dataRowState);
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
		/// An item that is not a Source, or a list that is not an ICollection&lt;Source&gt;, is
		/// skipped without error, so a merge into any other list type adds nothing.
		/// </summary>
		public void Add(IEnumerable<ISource> items, ISource item)
		{
			var temp = item as Source;
			if (temp == null) return;

			var collection = items as System.Collections.Generic.ICollection<Source>;
			if (collection != null) collection.Add(temp);
		}

		public void Add(IEnumerable<ITask> items, ITask item)
		{
			var temp = item as Task;
			if (temp == null) return;

			var collection = items as System.Collections.Generic.ICollection<Task>;
			if (collection != null) collection.Add(temp);
		}

		public void Clear(IEnumerable<ISource> items)
		{
			var collection = items as System.Collections.Generic.ICollection<Source>;
			if (collection != null) collection.Clear();
		}

		public void Clear(IEnumerable<ITask> items)
		{
			var collection = items as System.Collections.Generic.ICollection<Task>;
			if (collection != null) collection.Clear();
		}

		public void Remove(IEnumerable<ISource> items, ISource item)
		{
			var temp = item as Source;
			if (temp == null) return;

			var collection = items as System.Collections.Generic.ICollection<Source>;
			if (collection != null) collection.Remove(temp);
		}

		public void Remove(IEnumerable<ITask> items, ITask item)
		{
			var temp = item as Task;
			if (temp == null) return;

			var collection = items as System.Collections.Generic.ICollection<Task>;
			if (collection != null) collection.Remove(temp);
		}

		#endregion

		#region WebOptimizer.Data.Model.IResourceManager Members - Methods

		/// <summary>
		/// The explicit interface members return the concrete objects typed as interfaces.
		/// TaskManager casts them back to its TEntity and TList, which succeeds when those types
		/// are Task and TaskCollection.
		/// </summary>
		ISource WebOptimizer.Data.Model.IResourceManager.CreateSource(DataRowState? dataRowState)
		{
			return CreateSource(dataRowState);
		}

		ITask WebOptimizer.Data.Model.IResourceManager.CreateTask(DataRowState? dataRowState)
		{
			return CreateTask(dataRowState);
		}

		System.Collections.Generic.IEnumerable<ISource> WebOptimizer.Data.Model.IResourceManager.CreateSourceCollection()
		{
			return CreateSourceCollection();
		}

		System.Collections.Generic.IEnumerable<ITask> WebOptimizer.Data.Model.IResourceManager.CreateTaskCollection()
		{
			return CreateTaskCollection();
		}

		#endregion

		#region Static Properties

		public static ResourceManager Current
		{
			get { return _Current.Value; }
		}

		#endregion

		#region Global Fields

		/// <summary>
		/// Lazy&lt;T&gt; builds the instance on the first read of Current. Its default mode is
		/// thread-safe, so concurrent first reads all get the same instance.
		/// </summary>
		private static readonly Lazy<ResourceManager> _Current = new Lazy<ResourceManager>(() => new ResourceManager());

		#endregion
	}
}
