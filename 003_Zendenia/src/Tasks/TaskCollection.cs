/*
 * Holds tasks and awaits them one by one, in batches, or all at once, raising ExecuteCompleted
 * with the index reached after each task or full batch. AddAssignableTask wraps a value-producing
 * task so that its result is written into a target property through the reflection code manager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Zendenia.Tasks
{
	public class TaskCollectionEventArgs : EventArgs
	{
		public long CurrentIndex { get; set; }

		public TaskCollectionEventArgs(long currentIndex)
		{
			CurrentIndex = currentIndex;
		}
	}

	public sealed class TaskCollection : Collection<Task>
	{
		public event EventHandler<TaskCollectionEventArgs> ExecuteCompleted;

		public void AddRange(IEnumerable<Task> items)
		{
			// A null source and null elements are skipped, so this path never adds null to the
			// collection.
			if (items == null) return;
			foreach (var item in items)
				if(item != null)
					base.Add(item);
		}

		public void AddAssignableTask<T>(Task<T> getValueTask, object target, string targetPropertyName, bool refresh)
		{
			if (getValueTask == null)
				return;
			if (target == null)
				return;

			var octopusContext = SystemContext.Current;
			var codeManager = octopusContext.CodeManager;

			if(codeManager == null)
				codeManager = new Zendenia.Reflection.CodeManager(null);
			// Without refresh, the task is still added when the target property is currently null,
			// so only unset properties are filled.
			if (!refresh)
			{
				if (codeManager.GetPropertyValue(target, targetPropertyName) == null)
					refresh = true;
			}

			if (refresh)
			{
				this.Add(AssignableTask(codeManager, getValueTask, target, targetPropertyName));
			}
		}

		public async Task ExecuteAsync()
		{
			for (int i = 0; i < this.Count; i++)
			{
				await this[i].ConfigureAwait(false);
				OnExecuteCompleted(i);
			}
		}

		public async Task ExecuteAsBatchesAsync(int batchSize)
		{
			var taskList = new List<Task>();

			for (int i = 0; i < this.Count; i++)
			{
				taskList.Add(this[i]);
				// With batchSize 3 and 7 tasks, events report indexes 2 and 5, and the last task
				// is awaited with no event. A batchSize of zero or less awaits the tasks singly.
				if (taskList.Count >= batchSize)
				{
					await Task.WhenAll(taskList).ConfigureAwait(false);
					taskList.Clear();
					OnExecuteCompleted(i);
				}
			}
			if (taskList.Count > 0)
			{
				await Task.WhenAll(taskList).ConfigureAwait(false);
			}
		}

		public async Task ExecuteAsOneAsync()
		{
			await Task.WhenAll(this).ConfigureAwait(false);
		}

		private void OnExecuteCompleted(long currentIndex)
		{
			this.OnExecuteCompleted(new TaskCollectionEventArgs(currentIndex));
		}

		private void OnExecuteCompleted(TaskCollectionEventArgs args)
		{
			if (ExecuteCompleted != null)
				ExecuteCompleted(this, args);
		}

		private async Task AssignableTask<T>(Zendenia.Reflection.CodeManager codeManager, Task<T> getValueTask, object target, string targetPropertyName)
		{
			var value = await getValueTask.ConfigureAwait(false);
			codeManager.SetPropertyValue(target, value, targetPropertyName);
		}
	}
}
