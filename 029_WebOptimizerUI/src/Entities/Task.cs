/*
 * Task entity: a path, an enabled flag, a task type, its own id and the collection of its child
 * sources. Public setters hand each value to the task manager reached through the SystemContext
 * singleton rather than writing the field. Copy, import, validation, busy and dirty queries go to
 * that manager too. The explicit ITask members read and write the backing fields directly,
 * bypassing string validation, notifications and state updates.
 */
using System.Collections.Generic;
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using WebOptimizer.Data.Model.EntityManagers;
using UIEntities = WebOptimizer.UI.Entities;

namespace WebOptimizer.UI.Entities
{
    /// <summary>
    /// Provides access to the properties and methods of the task entity.
    /// </summary>
    public sealed class Task : WebOptimizer.UI.Entities.Core.BusinessBase, WebOptimizer.Data.ITask, Zendenia.Data.IDataRowContextProvider
    {
		#region Fields
		private bool _IsEnabled = false;
		private string _Path = string.Empty;
		/// <summary>
		/// TaskId is null until an id is assigned; Sources is null until a collection is loaded.
		/// </summary>
		private int? _TaskId = null;
		private SourceCollection _Sources = null;
		/// <summary>
		/// A new task starts as CompressJavascript, the type it keeps until another is set.
		/// </summary>
		private WebOptimizer.Data.TaskType _TaskTypeId = WebOptimizer.Data.TaskType.CompressJavascript;
		#endregion

		#region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WebOptimizer.UI.Entities.Task"/> class.
        /// </summary>
        public Task() : base()
        {
        }
		/// <summary>
		/// Initializes a new instance of the <see cref="WebOptimizer.UI.Entities.Task"/> class.
		/// </summary>
		public Task(DataRowState? dataRowState) : base(dataRowState)
		{
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the value of the IsEnabled property.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				var arg = new PropertyEventData<bool>(_IsEnabled);
				return arg.Value;
			}
			set
			{
				var arg = new PropertyChangeEventData<bool>(value, _IsEnabled);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("IsEnabled", arg.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Path property.
		/// </summary>
		public string Path
		{
			get
			{
				var arg = new PropertyEventData<string>(_Path);
				return arg.Value;
			}
			set
			{
				// Path is run through ValidationManager.GetValidString before the change data is
				// built; a change marked cancelled is never sent to the manager.
				value = ValidationManager.GetValidString(value, false);
				var arg = new PropertyChangeEventData<string>(value, _Path);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("Path", arg.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the TaskId property.
		/// </summary>
		public int? TaskId
		{
			get
			{
				var arg = new PropertyEventData<int?>(_TaskId);
				return arg.Value;
			}
			// Internal setter, usable only within this assembly; FindTask in EntityCache keys on
			// this id, so every cached task needs one.
			internal set
			{
				var arg = new PropertyChangeEventData<int?>(value, _TaskId);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("TaskId", arg.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the TaskTypeId property.
		/// </summary>
		public WebOptimizer.Data.TaskType TaskTypeId
		{
			get
			{
				var arg = new PropertyEventData<WebOptimizer.Data.TaskType>(_TaskTypeId);
				return arg.Value;
			}
			set
			{
				var arg = new PropertyChangeEventData<WebOptimizer.Data.TaskType>(value, _TaskTypeId);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("TaskTypeId", arg.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Source child collection property.
		/// </summary>
		public WebOptimizer.UI.Entities.SourceCollection Sources
		{
			get { return _Sources; }
			// The child collection is loaded with cascade requested but with raisePropertyChanged
			// and updateState both false, unlike the scalar properties.
			internal set { this.LoadInstanceField("Sources", value, true, false, false); }
		}
		#endregion

		#region Public state properties
        /// <summary>
        /// Busy and dirty state are tracked by the task manager, so each read asks it afresh.
        /// </summary>
        public override bool DataRowIsBusy
        {
            get { return SystemContext.Current.EntityFacade.TaskManager.IsBusy(this); }
        }
        public override bool DataRowStateIsDirty
        {
            get { return SystemContext.Current.EntityFacade.TaskManager.IsDirty(this); }
        }
		#endregion

		#region Methods
		public void LoadInstanceField(WebOptimizer.Data.Fields.TaskField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
            SystemContext.Current.EntityFacade.TaskManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}
        /// <summary>
        /// The property setters call this string overload; the TaskField overload does the same for
        /// callers holding a field id.
        /// </summary>
        public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
        {
            SystemContext.Current.EntityFacade.TaskManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
        }
		public void AcceptChanges()
		{
            SystemContext.Current.EntityFacade.TaskManager.AcceptChanges(this);
		}
		/// <summary>
		/// The task manager builds the copy; the overloads with CopySettings and the Import pair
		/// pass the settings through.
		/// </summary>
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
		/// <summary>
		/// Returns the broken rules the task manager reports for this task.
		/// </summary>
		public BrokenRuleCollection Validate()
		{
            return SystemContext.Current.EntityFacade.TaskManager.Validate(this);
		}
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
            return SystemContext.Current.EntityFacade.TaskManager.Validate(this, settings);
		}
		#endregion

		#region WebOptimizer.Data.ITask implementation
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
		/// <summary>
		/// Any caller holding the task as ITask can assign its id here, even though the public
		/// setter is internal.
		/// </summary>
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
		/// UpdateChildProperty sees the old and new collections before the field changes; a
		/// sequence that is not a SourceCollection, such as a List of sources, is stored as null
		/// because of the as cast.
		/// </summary>
		IEnumerable<WebOptimizer.Data.ISource> WebOptimizer.Data.ITask.Sources
		{
			get { return _Sources; }
			set
			{
				this.UpdateChildProperty(_Sources, value);
				_Sources = value as SourceCollection;
			}
		}
		#endregion
    }
}
