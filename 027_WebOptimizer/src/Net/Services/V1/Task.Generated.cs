/*
 * Defines the service-side data row for one optimisation task and a typed collection of such rows.
 * Task values sit in backing fields shared by the public properties and the explicit ITask
 * members. Construction defaults, dirty checks, field loading, copy, import and validation are all
 * handed to the TaskManager from SystemContext.Current.EntityFacade. Sources comes from the other
 * half of the partial class, so each task can carry its source rows.
 */
using System.Collections;
using System.Collections.Generic;
using Zendenia;
using Zendenia.Data;
using WebOptimizer;
using WebOptimizer.Net.Services.V1;
using WebOptimizer.Data;
using WebOptimizer.Data.Fields;

namespace WebOptimizer.Net.Services.V1
{
	public partial class Task : ServiceDataRowBase, WebOptimizer.Data.ITask
	{
		#region Constructors

		/// <summary>
		/// Leaves the fields at CLR defaults and skips the manager's default initialisation.
		/// </summary>
		public Task()
		{
		}

		public Task(bool initializeDefaultValues) : this(initializeDefaultValues, null)
		{
		}

		/// <summary>
		/// The row state goes to the base constructor first; only then are defaults applied, and
		/// only when requested.
		/// </summary>
		public Task(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.TaskManager.InitializeDefaultValues(this);
		}

		#endregion

		#region Public Members

		public bool IsEnabled
		{
			get { return _IsEnabled; }
			set { _IsEnabled = value; }
		}

		public string Path
		{
			get { return _Path; }
			set { _Path = value; }
		}

		public int? TaskId
		{
			get { return _TaskId; }
			set { _TaskId = value; }
		}

		public WebOptimizer.Data.TaskType TaskTypeId
		{
			get { return _TaskTypeId; }
			set { _TaskTypeId = value; }
		}

		protected override bool IsDirty
		{
			// Dirty state is worked out by the manager on every read.
			get { return SystemContext.Current.EntityFacade.TaskManager.IsDirty(this); }
		}

		#endregion

		#region Methods

		public void LoadInstanceField(TaskField fieldId, object value, bool cascade)
		{
			// The manager receives this row plus false for its two trailing arguments, in both
			// overloads.
			SystemContext.Current.EntityFacade.TaskManager.LoadInstanceField(this, fieldId, value, cascade, false, false);
		}

		public void LoadInstanceField(string fieldName, object value, bool cascade)
		{
			SystemContext.Current.EntityFacade.TaskManager.LoadInstanceField(this, fieldName, value, cascade, false, false);
		}

		public Task Copy()
		{
			return SystemContext.Current.EntityFacade.TaskManager.Copy(this);
		}

		public Task Copy(CopySettings settings)
		{
			return SystemContext.Current.EntityFacade.TaskManager.Copy(this, settings);
		}

		public void Import(WebOptimizer.Data.ITask item)
		{
			SystemContext.Current.EntityFacade.TaskManager.Import(this, item);
		}

		public void Import(WebOptimizer.Data.ITask item, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.TaskManager.Import(this, item, settings);
		}

		public BrokenRuleCollection Validate()
		{
			return SystemContext.Current.EntityFacade.TaskManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.TaskManager.Validate(this, settings);
		}

		#endregion

		#region ITask Members

		/// <summary>
		/// These explicit members reuse the same fields, so a value set through ITask is seen
		/// through the public property too.
		/// </summary>
		bool WebOptimizer.Data.ITask.IsEnabled
		{
			get { return _IsEnabled; }
			set { _IsEnabled = value; }
		}

		string WebOptimizer.Data.ITask.Path
		{
			get { return _Path; }
			set { _Path = value; }
		}

		int? WebOptimizer.Data.ITask.TaskId
		{
			get { return _TaskId; }
			set { _TaskId = value; }
		}

		WebOptimizer.Data.TaskType WebOptimizer.Data.ITask.TaskTypeId
		{
			get { return _TaskTypeId; }
			set { _TaskTypeId = value; }
		}


		/// <summary>
		/// Exposes the typed SourceCollection as a plain sequence of ISource for interface users.
		/// </summary>
		IEnumerable<WebOptimizer.Data.ISource> WebOptimizer.Data.ITask.Sources
		{
			get { return Sources; }
			// Only a SourceCollection is kept; assigning any other sequence, such as a List of
			// ISource, sets Sources to null.
			set { Sources = value as SourceCollection; }
		}

		#endregion

		#region Private Members

		private bool _IsEnabled;

		private string _Path;

		private int? _TaskId;

		private WebOptimizer.Data.TaskType _TaskTypeId;

		#endregion
	}

	public sealed partial class TaskCollection : ServiceDataRowCollection<Task>
	{
		#region Methods

		/// <summary>
		/// Sets the same row state on every task in the collection; nothing happens when it is
		/// empty.
		/// </summary>
		public void SetDataRowState(DataRowState dataRowState)
		{
			foreach (var item in this)
			{
				item.DataRowContext.DataRowState = dataRowState;
			}
		}

		public TaskCollection Copy()
		{
			return SystemContext.Current.EntityFacade.TaskManager.Copy(this);
		}

		public TaskCollection Copy(CopySettings settings)
		{
			return SystemContext.Current.EntityFacade.TaskManager.Copy(this, settings);
		}

		/// <summary>
		/// Merges tasks from any ITask implementation into this collection via the manager.
		/// </summary>
		public void Import(IEnumerable<WebOptimizer.Data.ITask> items)
		{
			SystemContext.Current.EntityFacade.TaskManager.Import(this, items);
		}

		public void Import(IEnumerable<WebOptimizer.Data.ITask> items, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.TaskManager.Import(this, items, settings);
		}

		public BrokenRuleCollection Validate()
		{
			return SystemContext.Current.EntityFacade.TaskManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.TaskManager.Validate(this, settings);
		}

		#endregion
	}
}
