/*
 * Defines the service-side data row for one input folder of a task, and a typed collection of such
 * rows. State lives in plain backing fields: the public properties and the explicit ISource
 * properties read and write the same fields, so a change made through either view shows in the
 * other. All defaulting, dirty tracking, field loading, copying, importing and validation are
 * handed to the SourceManager reached through SystemContext.Current.EntityFacade, so these rows
 * carry no rules of their own.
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
	public partial class Source : ServiceDataRowBase, WebOptimizer.Data.ISource
	{
		#region Constructors

		/// <summary>
		/// Leaves every field at its CLR default (null strings, false flags, null SourceId, TaskId
		/// 0) and does not ask the manager for default values.
		/// </summary>
		public Source()
		{
		}

		/// <summary>
		/// Chains to the two-argument constructor with a null row state, leaving the base class to
		/// decide the starting state.
		/// </summary>
		public Source(bool initializeDefaultValues) : this(initializeDefaultValues, null)
		{
		}

		public Source(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			// Defaults are applied only when asked for, and after the base constructor has set the
			// row state, so the manager sees a fully constructed row.
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.SourceManager.InitializeDefaultValues(this);
		}

		#endregion

		#region Public Members

		public string IgnoredFiles
		{
			get { return _IgnoredFiles; }
			set { _IgnoredFiles = value; }
		}

		public bool IncludeSubfolders
		{
			get { return _IncludeSubfolders; }
			set { _IncludeSubfolders = value; }
		}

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

		public string SearchPatterns
		{
			get { return _SearchPatterns; }
			set { _SearchPatterns = value; }
		}

		public int? SourceId
		{
			get { return _SourceId; }
			set { _SourceId = value; }
		}

		public int TaskId
		{
			get { return _TaskId; }
			set { _TaskId = value; }
		}

		protected override bool IsDirty
		{
			// Dirty state is computed by the manager on each read rather than kept in a flag on
			// the row.
			get { return SystemContext.Current.EntityFacade.SourceManager.IsDirty(this); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Both overloads pass false for the manager's last two arguments; only the field key
		/// differs, an enum value here and a name string in the next overload.
		/// </summary>
		public void LoadInstanceField(SourceField fieldId, object value, bool cascade)
		{
			SystemContext.Current.EntityFacade.SourceManager.LoadInstanceField(this, fieldId, value, cascade, false, false);
		}

		public void LoadInstanceField(string fieldName, object value, bool cascade)
		{
			SystemContext.Current.EntityFacade.SourceManager.LoadInstanceField(this, fieldName, value, cascade, false, false);
		}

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

		public BrokenRuleCollection Validate()
		{
			return SystemContext.Current.EntityFacade.SourceManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.SourceManager.Validate(this, settings);
		}

		#endregion

		#region ISource Members

		/// <summary>
		/// Explicit implementations let code that holds only an ISource reach the same backing
		/// fields as the public properties above.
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

		WebOptimizer.Data.ITask WebOptimizer.Data.ISource.Task
		{
			get { return this.Task; }
			// The 'as' cast means an ITask of any other concrete type is stored as null rather
			// than throwing.
			set { this.Task = value as WebOptimizer.Net.Services.V1.Task; }
		}

		#endregion

		#region Private Members

		private string _IgnoredFiles;

		private bool _IncludeSubfolders;

		private bool _IsEnabled;

		private string _Path;

		private string _SearchPatterns;

		private int? _SourceId;

		private int _TaskId;
		#endregion
	}

	public sealed partial class SourceCollection : ServiceDataRowCollection<Source>
	{
		#region Methods

		/// <summary>
		/// Overwrites the row state of every item in place; an empty collection is left untouched.
		/// </summary>
		public void SetDataRowState(DataRowState dataRowState)
		{
			foreach (var item in this)
			{
				item.DataRowContext.DataRowState = dataRowState;
			}
		}

		/// <summary>
		/// The manager builds and returns the copy; the collection itself is not changed.
		/// </summary>
		public SourceCollection Copy()
		{
			return SystemContext.Current.EntityFacade.SourceManager.Copy(this);
		}

		public SourceCollection Copy(CopySettings settings)
		{
			return SystemContext.Current.EntityFacade.SourceManager.Copy(this, settings);
		}

		/// <summary>
		/// Items arrive as ISource, so rows from any implementation can be merged into this
		/// collection through the manager.
		/// </summary>
		public void Import(IEnumerable<WebOptimizer.Data.ISource> items)
		{
			SystemContext.Current.EntityFacade.SourceManager.Import(this, items);
		}

		public void Import(IEnumerable<WebOptimizer.Data.ISource> items, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.SourceManager.Import(this, items, settings);
		}

		public BrokenRuleCollection Validate()
		{
			return SystemContext.Current.EntityFacade.SourceManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.SourceManager.Validate(this, settings);
		}

		#endregion
	}
}
