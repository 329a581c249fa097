namespace Zendenia.Tasks
{
	#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

	#endregion

	/// <summary>
	/// Represents a keyed and monitored task collection.
	/// </summary>
	public sealed class MonitoredTaskCollection : KeyedCollection<String, IMonitoredTask>
	{
		/// <summary>
		/// Adds items to the task collection.
		/// </summary>
		/// <param name="items">The <see cref="IEnumerable{T}"/> that contains the elements to add.</param>
		public void AddRange(IEnumerable<IMonitoredTask> items)
		{
			// Setup
			if (items == null)
				return;

			// Action
			foreach (var item in items)
			{
				// Null items are skipped. An item whose TaskId is already in the collection is
				// also skipped, so the first task added with a given id wins. Add would throw on a
				// duplicate key, and this check avoids that.
				if ((item != null) && (!this.Contains(item.TaskId)))
					this.Add(item);
			}
		}

		/// <summary>
		/// Asynchronously executes the task collection where each task is executed separately.
		/// </summary>
		/// <param name="progress">An <see cref="IProgress{T}"/> that report the progress of the task.</param>
		/// <param name="cancellationToken">A <see cref="CancellationToken"/> that represent the cancellation request.</param>
		public async Task ExecuteAsync(IProgress<MonitoredTaskProgress> progress, CancellationToken cancellationToken)
		{
			// Action
			foreach (var item in this)
			{
				// Tasks run strictly one after another in insertion order. If any task faults or
				// is cancelled, the loop stops and later tasks never start.
				await item.ExecuteAsync(progress, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Asynchronously executes the task collection where all tasks are executed as one.
		/// </summary>
		/// <param name="progress">An <see cref="IProgress{T}"/> that report the progress of the task.</param>
		/// <param name="cancellationToken">A <see cref="CancellationToken"/> that represent the cancellation request.</param>
		public async Task ExecuteAsOneAsync(IProgress<MonitoredTaskProgress> progress, CancellationToken cancellationToken)
		{
			// Action
			await Task.WhenAll(this.GetTasks(progress, cancellationToken)).ConfigureAwait(false);
		}

		#region Protected Functions

		/// <summary>
		/// When implemented in a derived class, extracts the key from the specified element.
		/// </summary>
		/// <param name="item">The element from which to extract the key.</param>
		/// <returns>The key for the specified element.</returns>
		protected override String GetKeyForItem(IMonitoredTask item)
		{
			// Action
			if (item == null)
				throw new ArgumentNullException(nameof(item));
			// The TaskId is the collection key. A task with a null TaskId can't be added, because
			// KeyedCollection rejects a null key. Changing a TaskId after the task is added leaves
			// the lookup stale.
			return item.TaskId;
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// All tasks are started before any of them is awaited, so they run concurrently and share
		/// one progress sink. Consumers tell their reports apart by TaskId.
		/// </summary>
		private List<Task> GetTasks(IProgress<MonitoredTaskProgress> progress, CancellationToken cancellationToken)
		{
			// Action
			var resultValue = new List<Task>();
			foreach (var item in this)
			{
				// An exception thrown synchronously by ExecuteAsync stops the loop here. In that
				// case, tasks already started are left running without being awaited.
				resultValue.Add(item.ExecuteAsync(progress, cancellationToken));
			}
			return resultValue;
		}

		#endregion
	}
}
