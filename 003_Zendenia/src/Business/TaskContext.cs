using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Zendenia.Business
{
	/// <summary>
	/// Represents the task context class.
	/// </summary>
	public sealed class TaskContext
	{
		private Exception _Exception;
		private Collection<Task> _Tasks;

		/// <summary>
		/// Gets or sets the result of a task.
		/// </summary>
		public DataPortalResult Result { get; set; }

		/// <summary>
		/// Gets or sets the exception that is associated with a failed task.
		/// </summary>
		public Exception Exception
		{
			get { return _Exception; }
			// Setting an exception forces Result to Failed. Setting null leaves Result unchanged,
			// and so does Copy unless the exception is copied.
			set { 
				_Exception = value;
				if (_Exception != null)
					this.Result = DataPortalResult.Failed;
			}
		}

		/// <summary>
		/// Gets the collection of task objects of the current task context.
		/// </summary>
		public Collection<Task> Tasks
		{
			get
			{
				// Created on first access, so Tasks is never null.
				if (_Tasks == null) _Tasks = new Collection<Task>();
				return _Tasks;
			}
		}

		/// <summary>
		/// Creates a copy of the current task context.
		/// </summary>
		public TaskContext Copy()
		{
			// Tasks are not copied; the copy starts with an empty list.
			var value = new TaskContext();
			value.Exception = this.Exception;
			value.Result = this.Result;
			return value;
		}

		/// <summary>
		/// Executes tasks asynchronously.
		/// </summary>
		public async Task DoTaskAsync()
		{
			await DoTaskAsync(true).ConfigureAwait(false);
		}

		/// <summary>
		/// Executes tasks asynchronously.
		/// </summary>
		public async Task DoTaskAsync(bool throwException)
		{
			try
			{
				// Tasks are awaited one after another in the order added. Adding to Tasks while
				// this loop runs makes the enumeration throw.
				foreach (var item in this.Tasks)
				{
					if (item == null) 
						continue;
					await item.ConfigureAwait(false);
				}
			}
			finally
			{
				// The list is cleared even when a task fails, so a later call does not wait on the
				// same tasks again.
				this.Tasks.Clear();
			}
			// The stored Exception is thrown only after all tasks have finished, and only when
			// throwException is true. A fault raised by a task itself comes out of the loop first.
			if (throwException && this.Exception != null)
				throw this.Exception;
		}
	}
}
