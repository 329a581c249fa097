/*
 * Supports task entities with bookkeeping for accepting changes, loading a field by name, copying
 * and merging between entities and lists, busy and dirty checks, validation and default values.
 * Wherever a task's Sources are involved, the work is passed to the source manager reached through
 * the facade given to the constructor, so a task and its sources are handled together. Copy asks
 * the resource manager for an empty entity or list and fills it with Import. The list Import uses
 * GetKey to match existing items when merging. The parent argument names the kind of entity the
 * call came from, and Import skips sources when it is "Source".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Zendenia;
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;
using WebOptimizer.Data.Fields;

namespace WebOptimizer.Data.Model.EntityManagers
{
	/// <summary>
	/// Copy casts the results of the resource manager's CreateTask and CreateTaskCollection to
	/// TEntity and TList, so those factories must return objects of these types.
	/// </summary>
	public class TaskManager<TEntity, TList>
		where TEntity : ITask
		where TList : System.Collections.Generic.IEnumerable<ITask>
	{
		#region Constructors

		public TaskManager(IEntityFacadeManager entityFacadeManager)
		{
			// The facade is stored without a null check and supplies both the resource manager and
			// the source manager.
			EntityFacadeManager = entityFacadeManager;
		}

		#endregion

		#region Methods

		/// <summary>
		/// A deleted task is re-marked Deleted and its sources are not visited. A dirty task
		/// becomes Unchanged and its sources accept their changes too. A task that is neither
		/// deleted nor dirty is left alone, and so are its sources.
		/// </summary>
		public void AcceptChanges(ITask value)
		{
			if (value == null) return;

			if (value.DataRowStateIsDeleted)
				value.SetDataRowContext(null, DataRowState.Deleted);
			else if (value.DataRowStateIsDirty)
			{
				value.SetDataRowContext(null, DataRowState.Unchanged);
				if (value.Sources != null) EntityFacadeManager.GenericEntityFacade.SourceManager.AcceptChanges(value.Sources);
			}
		}

		public void AcceptChanges(System.Collections.Generic.IEnumerable<ITask> value)
		{
			if (value == null) return;

			var target = value as IListContextProvider;
			// Pending deleted keys are cleared first, so the list IsDirty stops reporting true
			// just because of earlier removals.
			if (target != null) target.DeletedItemKeys.Clear();

			foreach (var item in value) AcceptChanges(item);
		}

		public void LoadInstanceField(System.Collections.Generic.IEnumerable<ITask> items, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (items == null) return;
			foreach (var item in items) LoadInstanceField(item, fieldName, value, cascade, raisePropertyChanged, updateState);
		}

		/// <summary>
		/// The enum member's name is used as the field name, for example TaskField.TaskId gives
		/// "TaskId", which the case-insensitive match below turns into "TASKID".
		/// </summary>
		public void LoadInstanceField(ITask item, WebOptimizer.Data.Fields.TaskField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			LoadInstanceField(item, fieldId.ToString(), value, cascade, raisePropertyChanged, updateState);
		}

		public void LoadInstanceField(ITask item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null) return;
			if (fieldName == null) return;

			// Names are compared in upper case with the invariant culture. A name that matches no
			// case is ignored without error.
			switch (fieldName.ToUpperInvariant())
			{
				case "ISENABLED":
					// A null value is ignored here because unboxing null to Boolean would throw.
					if (value == null) return;
					item.IsEnabled = (Boolean)value;
					if (raisePropertyChanged)
					{
						var target = item as IOnPropertyChanged;
						if (target != null) target.OnPropertyChanged("IsEnabled", raisePropertyChanged, updateState);
					}
					break;
				case "PATH":
					// Path is normalized before it is stored. A result that is not a string is
					// stored as null through the as cast.
					value = ValidationManager.GetValidString(value, false);
					item.Path = value as String;
					if (raisePropertyChanged)
					{
						var target = item as IOnPropertyChanged;
						if (target != null) target.OnPropertyChanged("Path", raisePropertyChanged, updateState);
					}
					break;
				case "TASKID":
					// The nullable cast accepts null, but a boxed number of another type, such as
					// a long, throws InvalidCastException.
					item.TaskId = (Int32?)value;
					if (raisePropertyChanged)
					{
						var target = item as IOnPropertyChanged;
						if (target != null) target.OnPropertyChanged("TaskId", raisePropertyChanged, updateState);
					}
					// Cascading pushes the new TaskId into every source, so the children keep the
					// id of their parent.
					if (cascade)
					{
						if (item.Sources != null)
						{
							EntityFacadeManager.GenericEntityFacade.SourceManager.LoadInstanceField(item.Sources, "TaskId", value, cascade, raisePropertyChanged, updateState);
						}
					}
					break;
				case "TASKTYPEID":
					if (value == null) return;
					// The null check above is needed because unboxing null to the enum would
					// throw.
					item.TaskTypeId = (WebOptimizer.Data.TaskType)value;
					if (raisePropertyChanged)
					{
						var target = item as IOnPropertyChanged;
						if (target != null) target.OnPropertyChanged("TaskTypeId", raisePropertyChanged, updateState);
					}
					break;
				case "SOURCES":
					// A value that is not an IEnumerable<ISource> leaves Sources null.
					item.Sources = value as System.Collections.Generic.IEnumerable<WebOptimizer.Data.ISource>;
					if (raisePropertyChanged)
					{
						var target = item as IOnPropertyChanged;
						if (target != null) target.OnPropertyChanged("Sources", raisePropertyChanged, updateState);
					}
					if (cascade)
					{
						if (item.Sources != null)
						{
							// With cascade, the newly assigned sources are stamped with the task's
							// current TaskId.
							EntityFacadeManager.GenericEntityFacade.SourceManager.LoadInstanceField(item.Sources, "TaskId", item.TaskId, cascade, raisePropertyChanged, updateState);
						}
					}
					break;
			}
		}

		public TEntity Copy(ITask value)
		{
			return Copy(value, null, String.Empty);
		}

		public TEntity Copy(ITask value, CopySettings copySettings)
		{
			return Copy(value, copySettings, String.Empty);
		}

		internal TEntity Copy(ITask value, CopySettings copySettings, string parent)
		{
			if (copySettings == null) copySettings = new CopySettings();
			// A row that RowFilter excludes gives default(TEntity), which is null for reference
			// types, and nothing is created.
			if (!DataRowContextManager.IsValid(value, copySettings.RowFilter)) return default(TEntity);

			// The new entity is created with no row state, and Import then sets its fields and
			// optionally its context.
			var target = (TEntity)EntityFacadeManager.ResourceManager.CreateTask(null);
			if (target == null) return default(TEntity);

			Import(target, value, copySettings, parent);
			return target;
		}

		public TList Copy(System.Collections.Generic.IEnumerable<ITask> value)
		{
			return Copy(value, null, String.Empty);
		}

		public TList Copy(System.Collections.Generic.IEnumerable<ITask> value, CopySettings copySettings)
		{
			return Copy(value, copySettings, String.Empty);
		}

		internal TList Copy(System.Collections.Generic.IEnumerable<ITask> value, CopySettings copySettings, string parent)
		{
			// The new list is returned even when Import adds nothing, for example when the source
			// is empty, so callers get an empty list rather than null.
			var target = (TList)EntityFacadeManager.ResourceManager.CreateTaskCollection();
			Import(target, value, copySettings, parent);
			return target;
		}

		/// <summary>
		/// A saved task is keyed by its TaskId, for example 42 gives "42", and any temporary key on
		/// it is cleared. A new task gets "New:" plus a GUID once, and that key is reused on later
		/// calls. This method changes the item it reads.
		/// </summary>
		public string GetKey(ITask item)
		{
			if (item == null) return null;
			if (!item.DataRowStateIsNew)
			{
				item.DataRowContextKey = null;
				return item.TaskId.ToString();
			}
			if (string.IsNullOrWhiteSpace(item.DataRowContextKey))
				item.DataRowContextKey = string.Format("New:{0}", System.Guid.NewGuid().ToString());
			return item.DataRowContextKey;
		}

		public string GetKey(int taskId)
		{
			return taskId.ToString(CultureInfo.InvariantCulture);
		}

		public void Import(TEntity destination, ITask source)
		{
			Import(destination, source, null, string.Empty);
		}

		public void Import(TEntity destination, ITask source, CopySettings copySettings)
		{
			Import(destination, source, copySettings, string.Empty);
		}

		internal void Import(TEntity destination, ITask source, CopySettings copySettings, string parent)
		{
			if (destination == null) return;
			if (source == null) return;
			if (copySettings == null) copySettings = new CopySettings();

			// The field groups are chosen by flags, so PrimaryKeys alone copies only TaskId and
			// NonPrimaryKeys alone copies every other field.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.PrimaryKeys) != FieldCopyOptions.None)
			{
				destination.TaskId = source.TaskId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.NonPrimaryKeys) != FieldCopyOptions.None)
			{
				destination.IsEnabled = source.IsEnabled;
				destination.Path = source.Path;
				destination.TaskTypeId = source.TaskTypeId;
			}

			switch (copySettings.ChildrenOption)
			{
				case MergeOption.None:
					break;
				default:
					// Sources are skipped when the call came from a source, so a source copying
					// its task does not copy the sources again.
					if (parent != "Source")
					{
						// Existing destination sources are merged in place. Otherwise the source's
						// children are copied into a new list.
						if (destination.Sources != null) EntityFacadeManager.GenericEntityFacade.SourceManager.Import(destination.Sources, source.Sources, copySettings, "Task");
						else if (source.Sources != null) destination.Sources = EntityFacadeManager.GenericEntityFacade.SourceManager.Copy(source.Sources, copySettings, "Task");
					}
					break;
			}

			switch (copySettings.ParentOption)
			{
				case MergeOption.None:
					break;
			}

			if (copySettings.IncludeDataRowContext)
			{
				// A new source gets its temporary key before the context is copied, so the
				// destination carries a stable key that later merges can match.
				if (source.DataRowStateIsNew) GetKey(source);
				destination.SetDataRowContext(source, copySettings.DataRowState);
			}
			else if (copySettings.DataRowState != null) destination.SetDataRowContext(null, copySettings.DataRowState);
		}

		public void Import(TList destination, System.Collections.Generic.IEnumerable<ITask> source)
		{
			Import(destination, source, null, String.Empty);
		}

		public void Import(TList destination, System.Collections.Generic.IEnumerable<ITask> source, CopySettings copySettings)
		{
			Import(destination, source, copySettings, String.Empty);
		}

		public void Import(TList destination, FetchListResponse<ITask> source, CopySettings copySettings)
		{
			if (source == null) return;

			Import(destination, source.Items, copySettings, String.Empty);
			// The total row count is copied only when the response supplies one.
			if (source.TotalRowCount != null)
			{
				var target = destination as ITotalRowCount;
				if (target != null) target.TotalRowCount = source.TotalRowCount.Value;
			}
		}

		internal void Import(TList destination, System.Collections.Generic.IEnumerable<ITask> source, CopySettings copySettings, string parent)
		{
			if (destination == null) return;
			if (source == null) return;
			// Count() enumerates the source, and an empty source returns before any default
			// settings are created.
			if (source.Count() == 0) return;
			if (copySettings == null) copySettings = new CopySettings();
			else if (copySettings.MergeOption == MergeOption.None) return;

			var target2 = destination as ISupportsListChangedEvents;
			// List-change notifications are suspended while items are added, and they are turned
			// back on after both merge branches.
			if (target2 != null) target2.RaiseListChangedEvents = false;
			Dictionary<string, ITask> index;
			string key;
			ITask newItem;
			ITask sourceItem;
			switch (copySettings.MergeOption)
			{
				case MergeOption.Merge:
					// Merge updates matching items in place and appends the rest. For example,
					// with destination keys "1" and "2" and source keys "2" and "3", item 2 is
					// updated and item 3 is copied and added.
					index = destination.ToDictionary(i => GetKey(i), true);

					foreach (var i1 in source)
					{
						sourceItem = i1;
						key = GetKey(sourceItem);
						if (index.ContainsKey(key))
						{
							newItem = index[key];
							Import((TEntity)newItem, sourceItem, copySettings, parent);
						}
						else
						{
							newItem = Copy(sourceItem, copySettings, parent);
							if (newItem != null)
							{
								// The copy takes the source's key, so a later merge matches this
								// item even while it is new.
								if (copySettings.IncludeDataRowContext) newItem.DataRowContextKey = GetKey(sourceItem);
								EntityFacadeManager.ResourceManager.Add(destination, newItem);
							}
						}
					}
					break;
				// Append copies every source item, whether or not a matching item already exists.
				default: // MergeOption.Append
					foreach (var i1 in source)
					{
						sourceItem = i1;
						newItem = Copy(sourceItem, copySettings, parent);
						if (newItem != null)
						{
							if (copySettings.IncludeDataRowContext) newItem.DataRowContextKey = GetKey(sourceItem);
							EntityFacadeManager.ResourceManager.Add(destination, newItem);
						}
					}

					// When the filter includes deleted rows, the source's deleted keys are carried
					// over, so the destination still records those removals.
					if ((copySettings.RowFilter & DataRowFilters.Deleted) == DataRowFilters.Deleted)
					{
						var sourceCollection = source as IListContextProvider;
						var target = destination as IListContextProvider;
						if (sourceCollection != null && target != null)
						{
							foreach (var i1 in sourceCollection.DeletedItemKeys)
								target.DeletedItemKeys.Add(i1);
						}
					}
					break;
			}
			if (target2 != null) target2.RaiseListChangedEvents = true;

			//always
			var source2 = source as ITotalRowCount;
			if (source2 != null)
			{
				var target = destination as ITotalRowCount;
				if (target != null) target.TotalRowCount = source2.TotalRowCount;
			}
		}

		/// <summary>
		/// A task is busy if it is busy itself or any of its sources is busy. The first busy item
		/// found ends the list check.
		/// </summary>
		public bool IsBusy(ITask value)
		{
			if (value == null) return false;

			var target = value as IBusyParentProvider;
			if (target != null && target.IsSelfBusy) return true;

			if (value.Sources != null && EntityFacadeManager.GenericEntityFacade.SourceManager.IsBusy(value.Sources)) return true;

			return false;
		}

		public bool IsBusy(System.Collections.Generic.IEnumerable<ITask> value)
		{
			if (value == null) return false;
			foreach (var item in value)
				if (IsBusy(item)) return true;
			return false;
		}

		/// <summary>
		/// A task is dirty if its own row changed or any of its sources is dirty.
		/// </summary>
		public bool IsDirty(ITask value)
		{
			if (value == null) return false;

			if (value.DataRowStateIsSelfDirty) return true;

			if (value.Sources != null && EntityFacadeManager.GenericEntityFacade.SourceManager.IsDirty(value.Sources)) return true;

			return false;
		}

		public bool IsDirty(System.Collections.Generic.IEnumerable<ITask> value)
		{
			if (value == null) return false;

			var target = value as IListContextProvider;
			// A list with pending deleted keys is dirty even when every item it still holds is
			// clean.
			if (target != null && target.DeletedItemKeys.Any()) return true;

			foreach (var item in value)
				if (IsDirty(item)) return true;
			return false;
		}

		public BrokenRuleCollection Validate(ITask value)
		{
			return Validate(value, null);
		}

		/// <summary>
		/// Property validation here only normalizes Path and adds no broken rules. Rules come only
		/// from the sources when child validation is on.
		/// </summary>
		public BrokenRuleCollection Validate(ITask value, ValidationSettings settings)
		{
			var ex = new BrokenRuleCollection();
			if (value == null) return ex;

			if (settings == null) settings = new ValidationSettings();

			if (settings.ValidateProperties)
			{
				value.Path = ValidationManager.GetValidString(value.Path, false);
			}
			if (settings.ValidateChildren)
			{
				if (value.Sources != null) ex.Import(EntityFacadeManager.GenericEntityFacade.SourceManager.Validate(value.Sources, settings));
			}

			return ex;
		}

		public BrokenRuleCollection Validate(System.Collections.Generic.IEnumerable<ITask> value)
		{
			return Validate(value, null);
		}

		/// <summary>
		/// Rules from every item are merged into one collection, and a null list gives an empty
		/// collection.
		/// </summary>
		public BrokenRuleCollection Validate(System.Collections.Generic.IEnumerable<ITask> value, ValidationSettings settings)
		{
			var ex = new BrokenRuleCollection();
			if (value == null) return ex;

			BrokenRuleCollection temp;
			foreach (var item in value)
			{
				temp = Validate(item, settings);
				ex.Import(temp);
			}

			return ex;
		}

		/// <summary>
		/// TaskId is set to null, so GetKey treats the task by its row state until an id is
		/// assigned.
		/// </summary>
		public void InitializeDefaultValues(ITask value)
		{
			if (value == null) return;
			value.IsEnabled = false;
			value.Path = String.Empty;
			value.TaskId = null;
			value.TaskTypeId = WebOptimizer.Data.TaskType.CompressJavascript;
		}

		#endregion

		#region Properties

		/// <summary>
		/// This is the facade set by the constructor, and it is the only route to the resource
		/// manager and the source manager.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
	}
}
