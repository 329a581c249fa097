/*
 * Source entity: a path with search patterns, ignored files, a subfolder flag and an enabled flag,
 * plus its own id and the id and reference of its parent task. Public property setters do not
 * write fields themselves. They pass the value to the source manager reached through the
 * SystemContext singleton, and copy, import, validate and state queries go to that manager too.
 * The explicit ISource members read and write the backing fields directly, with no string
 * validation, notification or state update.
 */
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using WebOptimizer.Data.Model.EntityManagers;
using UIEntities = WebOptimizer.UI.Entities;

namespace WebOptimizer.UI.Entities
{
    /// <summary>
    /// Provides access to the properties and methods of the source entity.
    /// </summary>
    public sealed class Source : WebOptimizer.UI.Entities.Core.BusinessBase, WebOptimizer.Data.ISource, Zendenia.Data.IDataRowContextProvider
    {
		#region Fields
		/// <summary>
		/// String fields start empty rather than null, and SourceId starts null until an id is
		/// assigned.
		/// </summary>
		private string _IgnoredFiles = string.Empty;
		private bool _IncludeSubfolders = false;
		private bool _IsEnabled = false;
		private string _Path = string.Empty;
		private string _SearchPatterns = string.Empty;
		private int? _SourceId = null;
		private int _TaskId = (int)0;
		/// <summary>
		/// Holds the parent task; it is set through either Task property, and the interface setter
		/// also calls UpdateChildProperty first.
		/// </summary>
		private Task _Task = null; // Parent
		#endregion

		#region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WebOptimizer.UI.Entities.Source"/> class.
        /// </summary>
        public Source() : base()
        {
        }
		/// <summary>
		/// Initializes a new instance of the <see cref="WebOptimizer.UI.Entities.Source"/> class.
		/// </summary>
		public Source(DataRowState? dataRowState) : base(dataRowState)
		{
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the value of the IgnoredFiles property.
		/// </summary>
		public string IgnoredFiles
		{
			get
			{
				var arg = new PropertyEventData<string>(_IgnoredFiles);
				return arg.Value;
			}
			set
			{
				// The value passes through ValidationManager.GetValidString before the change data
				// is built, so the manager receives the adjusted string, not the raw input.
				value = ValidationManager.GetValidString(value, false);
				var arg = new PropertyChangeEventData<string>(value, _IgnoredFiles);
				// Only a change not marked cancelled is sent on; the write goes through
				// LoadInstanceField with cascade, notification and state update all requested.
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("IgnoredFiles", arg.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the IncludeSubfolders property.
		/// </summary>
		public bool IncludeSubfolders
		{
			get
			{
				var arg = new PropertyEventData<bool>(_IncludeSubfolders);
				return arg.Value;
			}
			set
			{
				var arg = new PropertyChangeEventData<bool>(value, _IncludeSubfolders);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("IncludeSubfolders", arg.Value, true, true, true);
				}
			}
		}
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
				value = ValidationManager.GetValidString(value, false);
				var arg = new PropertyChangeEventData<string>(value, _Path);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("Path", arg.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the SearchPatterns property.
		/// </summary>
		public string SearchPatterns
		{
			get
			{
				var arg = new PropertyEventData<string>(_SearchPatterns);
				return arg.Value;
			}
			set
			{
				value = ValidationManager.GetValidString(value, false);
				var arg = new PropertyChangeEventData<string>(value, _SearchPatterns);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("SearchPatterns", arg.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the SourceId property.
		/// </summary>
		public int? SourceId
		{
			get
			{
				var arg = new PropertyEventData<int?>(_SourceId);
				return arg.Value;
			}
			// Internal, so only code in this assembly can assign the id through this property;
			// FindSource in EntityCache keys on it.
			internal set
			{
				var arg = new PropertyChangeEventData<int?>(value, _SourceId);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("SourceId", arg.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the TaskId property.
		/// </summary>
		public int TaskId
		{
			get
			{
				var arg = new PropertyEventData<int>(_TaskId);
				return arg.Value;
			}
			set
			{
				var arg = new PropertyChangeEventData<int>(value, _TaskId);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("TaskId", arg.Value, true, true, true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the Task parent property.
		/// </summary>
		public WebOptimizer.UI.Entities.Task Task
		{
			get { return _Task; }
			// Unlike the scalar properties, the parent reference is loaded with updateState false,
			// so changing the parent asks for no state update.
			set
			{
                var arg = new PropertyChangeEventData<Task>(value, _Task);
				if (!arg.Cancel)
				{
                    this.LoadInstanceField("Task", arg.Value, true, true, false);
				}
			}
		}
		#endregion

		#region Public state properties
        /// <summary>
        /// Busy and dirty state live in the source manager, not on the entity, so these answers
        /// come from SystemContext.Current's facade on each read.
        /// </summary>
        public override bool DataRowIsBusy
        {
            get { return SystemContext.Current.EntityFacade.SourceManager.IsBusy(this); }
        }
        public override bool DataRowStateIsDirty
        {
            get { return SystemContext.Current.EntityFacade.SourceManager.IsDirty(this); }
        }
		#endregion

		#region Methods
		public void LoadInstanceField(WebOptimizer.Data.Fields.SourceField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
            SystemContext.Current.EntityFacade.SourceManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}
        /// <summary>
        /// Both overloads hand the entity and flags to the source manager; the string overload is
        /// the one the property setters use.
        /// </summary>
        public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
        {
            SystemContext.Current.EntityFacade.SourceManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
        }
		public void AcceptChanges()
		{
            SystemContext.Current.EntityFacade.SourceManager.AcceptChanges(this);
		}
		/// <summary>
		/// Copying and importing are done by the source manager; the overloads with settings pass a
		/// CopySettings through.
		/// </summary>
		public Source Copy()
		{
            return SystemContext.Current.EntityFacade.SourceManager.Copy(this);
		}
		public Source Copy(CopySettings settings)
		{
            return SystemContext.Current.EntityFacade.SourceManager.Copy(this, settings);
		}
		public void Import(WebOptimizer.Data.ISource item)
		{
            SystemContext.Current.EntityFacade.SourceManager.Import(this, item);
		}
		public void Import(WebOptimizer.Data.ISource item, CopySettings settings)
		{
            SystemContext.Current.EntityFacade.SourceManager.Import(this, item, settings);
		}
		/// <summary>
		/// Returns the broken rules the source manager finds for this entity.
		/// </summary>
		public BrokenRuleCollection Validate()
		{
            return SystemContext.Current.EntityFacade.SourceManager.Validate(this);
		}
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
            return SystemContext.Current.EntityFacade.SourceManager.Validate(this, settings);
		}
		#endregion

		#region WebOptimizer.Data.ISource implementation
		/// <summary>
		/// Direct field access: a null assigned here is stored as is, unlike the public setter,
		/// which first runs the value through GetValidString.
		/// </summary>
		string WebOptimizer.Data.ISource.IgnoredFiles
		{
			get { return _IgnoredFiles; }
			set { _IgnoredFiles = value; }
		}
		bool WebOptimizer.Data.ISource.IncludeSubfolders
		{
			get { return _IncludeSubfolders; }
			set { _IncludeSubfolders = value; }
		}
		bool WebOptimizer.Data.ISource.IsEnabled
		{
			get { return _IsEnabled; }
			set { _IsEnabled = value; }
		}
		string WebOptimizer.Data.ISource.Path
		{
			get { return _Path; }
			set { _Path = value; }
		}
		string WebOptimizer.Data.ISource.SearchPatterns
		{
			get { return _SearchPatterns; }
			set { _SearchPatterns = value; }
		}
		/// <summary>
		/// Any caller holding the entity as ISource can assign the id here, though the public
		/// SourceId setter is internal.
		/// </summary>
		int? WebOptimizer.Data.ISource.SourceId
		{
			get { return _SourceId; }
			set { _SourceId = value; }
		}
		int WebOptimizer.Data.ISource.TaskId
		{
			get { return _TaskId; }
			set { _TaskId = value; }
		}
		/// <summary>
		/// UpdateChildProperty receives the old and new parents before the field changes; an ITask
		/// that is not this project's Task is stored as null, since the as cast yields null.
		/// </summary>
		WebOptimizer.Data.ITask WebOptimizer.Data.ISource.Task
		{
			get { return _Task; }
			set
			{
				this.UpdateChildProperty(_Task, value);
				_Task = value as UIEntities.Task;
			}
		}
		#endregion
    }
}
