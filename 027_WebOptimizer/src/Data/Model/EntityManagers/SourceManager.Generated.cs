/*
 * Manages source entities and lists of them. It loads single fields by name, copies and merges
 * entities or lists, accepts pending changes, and checks busy, dirty and validation state. Every
 * step that touches a source's Task hands that Task to the TaskManager reached through the
 * injected IEntityFacadeManager, so these operations cascade from source to task. Copy creates a
 * blank entity or list through the ResourceManager and fills it with Import. List merges use
 * GetKey to decide whether to update an existing item or add a copy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zendenia.Collections;

namespace WebOptimizer.Data.Model.EntityManagers
{
  /// <summary>
  /// A management class related to the <see cref="ISource"/> interface.
  /// </summary>
  public class SourceManager<TEntity, TList>
    where TEntity : ISource
    where TList : IEnumerable<ISource>
  {
    #region Operations

    /// <summary>
    /// Accepts changes. Sets the context state to Unchanged, or to Deleted for deleted items.
    /// </summary>
    /// <param name="value">A value indicating the source.</param>
    public void AcceptChanges(ISource value)
    {
      if (value == null)
        return;

      // A deleted source keeps the Deleted state. Only a dirty source is reset to Unchanged, and
      // only in that case is its Task accepted as well, so a clean source leaves its Task
      // untouched.
      if (value.DataRowStateIsDeleted)
        value.SetDataRowContext(null, Zendenia.Data.DataRowState.Deleted);
      else if (value.DataRowStateIsDirty)
      {
        value.SetDataRowContext(null, Zendenia.Data.DataRowState.Unchanged);

        if (value.Task != null)
          EntityFacadeManager.GenericEntityFacade.TaskManager.AcceptChanges(value.Task);
      }
    }
    /// <summary>
    /// Accepts list changes. Sets the context state to Unchanged and removes deleted items.
    /// </summary>
    /// <param name="value">A value indicating the source list.</param>
    public void AcceptChanges(IEnumerable<ISource> value)
    {
      if (value == null)
        return;

      // Keys of removed items are cleared first, because after accepting there are no pending
      // deletes to report; without this, IsDirty on the list would keep returning true.
      var listContextProvider = value as Zendenia.Data.IListContextProvider;
      if (listContextProvider != null)
        listContextProvider.DeletedItemKeys.Clear();

      foreach (var item in value)
      {
        AcceptChanges(item);
      }
    }

    /// <summary>
    /// Performs validation and loads the interface field specified by the field name.
    /// This method should only be called from constructors in inheriting classes or the entity manager class.
    /// </summary>
    /// <param name="items">An enumerable of source.</param>
    /// <param name="fieldName">The field name.</param>
    /// <param name="value">The field value.</param>
    /// <param name="cascade">true to cascade; otherwise false.</param>
    /// <param name="raisePropertyChanged">true to raise a property changed event; otherwise false.</param>
    /// <param name="updateState">true to update the entity state; otherwise false.</param>
    public void LoadInstanceField(IEnumerable<ISource> items, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
    {
      // A null list does nothing; each item goes through the string overload with the same flags.
      if (items == null)
        return;

      foreach (var item in items)
      {
        LoadInstanceField(item, fieldName, value, cascade, raisePropertyChanged, updateState);
      }
    }
    /// <summary>
    /// Performs validation and loads the interface field specified by the field name.
    /// This method should only be called from constructors in inheriting classes or the entity manager class.
    /// </summary>
    /// <param name="item">A source.</param>
    /// <param name="fieldId">The field.</param>
    /// <param name="value">The field value.</param>
    /// <param name="cascade">true to cascade; otherwise false.</param>
    /// <param name="raisePropertyChanged">true to raise a property changed event; otherwise false.</param>
    /// <param name="updateState">true to update the entity state; otherwise false.</param>
    public void LoadInstanceField(ISource item, Fields.SourceField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
    {
      // The enum name is used as the field name, e.g. SourceField.TaskId gives "TaskId", which the
      // string overload upper-cases to hit the TASKID case.
      LoadInstanceField(item, fieldId.ToString(), value, cascade, raisePropertyChanged, updateState);
    }
    /// <summary>
    /// Performs validation and loads the interface field specified by the field name.
    /// This method should only be called from constructors in inheriting classes or the entity manager class.
    /// </summary>
    /// <param name="item">A source.</param>
    /// <param name="fieldName">The field name.</param>
    /// <param name="value">The field value.</param>
    /// <param name="cascade">true to cascade; otherwise false.</param>
    /// <param name="raisePropertyChanged">true to raise a property changed event; otherwise false.</param>
    /// <param name="updateState">true to update the entity state; otherwise false.</param>
    public void LoadInstanceField(ISource item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
    {
      // A null item or a null field name does nothing.
      if (item == null)
        return;
      if (fieldName == null)
        return;

      // Field names are matched case-insensitively by upper-casing with the invariant culture, so
      // "path", "Path" and "PATH" all select the PATH case; a name that matches no case is ignored
      // without error.
      var fieldId = fieldName.ToUpperInvariant();
      switch (fieldId)
      {
        case "IGNOREDFILES":
          // String fields first pass through GetValidString; the as-cast then stores null for any
          // result that is not a string.
          value = Zendenia.Business.ValidationManager.GetValidString(value, false);
          item.IgnoredFiles = value as string;
          // The notification is sent only when requested and only if the item implements
          // IOnPropertyChanged; updateState is handed on to it.
          if (raisePropertyChanged)
          {
            var entity = item as Zendenia.Business.IOnPropertyChanged;
            if (entity != null)
              entity.OnPropertyChanged(Fields.SourceField.IgnoredFiles.ToString(), raisePropertyChanged, updateState);
          }
          break;
        case "INCLUDESUBFOLDERS":
          // A null value leaves IncludeSubfolders unchanged and sends no notification; any other
          // value must be a boxed bool, or the unboxing cast throws InvalidCastException.
          if (value == null)
            return;
          item.IncludeSubfolders = (bool)value;
          if (raisePropertyChanged)
          {
            var entity = item as Zendenia.Business.IOnPropertyChanged;
            if (entity != null)
              entity.OnPropertyChanged(Fields.SourceField.IncludeSubfolders.ToString(), raisePropertyChanged, updateState);
          }
          break;
        case "ISENABLED":
          // Same rule as IncludeSubfolders: null is skipped, and a value that is not a boxed bool
          // throws on the cast.
          if (value == null)
            return;
          item.IsEnabled = (bool)value;
          if (raisePropertyChanged)
          {
            var entity = item as Zendenia.Business.IOnPropertyChanged;
            if (entity != null)
              entity.OnPropertyChanged(Fields.SourceField.IsEnabled.ToString(), raisePropertyChanged, updateState);
          }
          break;
        case "PATH":
          value = Zendenia.Business.ValidationManager.GetValidString(value, false);
          item.Path = value as string;
          if (raisePropertyChanged)
          {
            var entity = item as Zendenia.Business.IOnPropertyChanged;
            if (entity != null)
              entity.OnPropertyChanged(Fields.SourceField.Path.ToString(), raisePropertyChanged, updateState);
          }
          break;
        case "SEARCHPATTERNS":
          value = Zendenia.Business.ValidationManager.GetValidString(value, false);
          item.SearchPatterns = value as string;
          if (raisePropertyChanged)
          {
            var entity = item as Zendenia.Business.IOnPropertyChanged;
            if (entity != null)
              entity.OnPropertyChanged(Fields.SourceField.SearchPatterns.ToString(), raisePropertyChanged, updateState);
          }
          break;
        case "SOURCEID":
          // SourceId is nullable, so null is stored as is; a non-null value must be a boxed int
          // for the cast to succeed.
          item.SourceId = (int?)value;
          if (raisePropertyChanged)
          {
            var entity = item as Zendenia.Business.IOnPropertyChanged;
            if (entity != null)
              entity.OnPropertyChanged(Fields.SourceField.SourceId.ToString(), raisePropertyChanged, updateState);
          }
          break;
        case "TASKID":
          // TaskId is a plain int, so null is skipped and the Task reference stays as it is.
          if (value == null)
            return;
          item.TaskId = (int)value;
          if (raisePropertyChanged)
          {
            var entity = item as Zendenia.Business.IOnPropertyChanged;
            if (entity != null)
              entity.OnPropertyChanged(Fields.SourceField.TaskId.ToString(), raisePropertyChanged, updateState);
          }
          // With cascade, a loaded Task whose TaskId no longer equals the new TaskId is detached;
          // a Task with a null TaskId also compares unequal and is detached. Example: Task.TaskId
          // 4 and a new TaskId of 9 give Task = null.
          if (cascade)
          {
            if (item.Task != null)
            {
              if (item.Task.TaskId != item.TaskId)
                item.Task = null;
            }
          }
          break;
        case "TASK":
          // A value that is not an ITask, null included, clears the Task reference.
          item.Task = value as ITask;
          if (raisePropertyChanged)
          {
            var entity = item as Zendenia.Business.IOnPropertyChanged;
            if (entity != null)
              entity.OnPropertyChanged(Fields.SourceField.Task.ToString(), raisePropertyChanged, updateState);
          }
          // With cascade, TaskId is brought in line with the new Task through the TASKID case.
          // Example: TaskId 3 and a Task with TaskId 7 make the recursive call set TaskId to 7;
          // its own cascade check then sees 7 equal to 7 and keeps the Task. A Task with no TaskId
          // leaves TaskId unchanged.
          if (cascade)
          {
            if (item.Task != null)
            {
              if (item.Task.TaskId.HasValue && (item.Task.TaskId.Value != item.TaskId))
                LoadInstanceField(item, Fields.SourceField.TaskId.ToString(), item.Task.TaskId, cascade, raisePropertyChanged, updateState);
            }
          }
          break;
      }
    }
    #endregion
    #region Copy

    /// <summary>
    /// Creates a new source with the values from the specified item. 
    /// </summary>
    /// <param name="value">A value indicating the source that will be copied.</param>
    /// <returns>A new source.</returns>
    public TEntity Copy(ISource value)
    {
      return Copy(value, null, string.Empty);
    }
    /// <summary>
    /// Creates a new source with the values from the specified item.
    /// </summary>
    /// <param name="value">A value indicating the source that will be copied.</param>
    /// <param name="copySettings">A value instructing how the copy operation should be performed.</param>
    /// <returns>A new source.</returns>
    public TEntity Copy(ISource value, Zendenia.Data.CopySettings copySettings)
    {
      return Copy(value, copySettings, string.Empty);
    }
    internal TEntity Copy(ISource value, Zendenia.Data.CopySettings copySettings, string parent)
    {
      // Missing settings fall back to a default CopySettings. A source that IsValid rejects for
      // the RowFilter yields default(TEntity) instead of a copy.
      if (copySettings == null)
        copySettings = new Zendenia.Data.CopySettings();
      if (!Zendenia.Data.DataRowContextManager.IsValid(value, copySettings.RowFilter))
        return default(TEntity);
      // The blank entity comes from the ResourceManager and is cast to TEntity, so the created
      // object must be of that type or the cast throws; Import then fills it.
      var copy = (TEntity)EntityFacadeManager.ResourceManager.CreateSource(null);
      if (copy == null)
        return default(TEntity);
      Import(copy, value, copySettings, parent);
      return copy;
    }

    /// <summary>
    /// Creates a new list with the values from the specified items. 
    /// </summary>
    /// <param name="value">A value indicating the source list that will be copied.</param>
    /// <returns>A new source list.</returns>
    public TList Copy(IEnumerable<ISource> value)
    {
      return Copy(value, null, string.Empty);
    }
    /// <summary>
    /// Creates a new list with the values from the specified items. 
    /// </summary>
    /// <param name="value">A value indicating the source list that will be copied.</param>
    /// <param name="copySettings">A value instructing how the copy operation should be performed.</param>
    /// <returns>A new source list.</returns>
    public TList Copy(IEnumerable<ISource> value, Zendenia.Data.CopySettings copySettings)
    {
      return Copy(value, copySettings, string.Empty);
    }
    internal TList Copy(IEnumerable<ISource> value, Zendenia.Data.CopySettings copySettings, string parent)
    {
      // The list is always created, so a null or empty value still returns an empty list, because
      // Import adds nothing in that case.
      var copy = (TList)EntityFacadeManager.ResourceManager.CreateSourceCollection();
      Import(copy, value, copySettings, parent);
      return copy;
    }
    #endregion
    #region Copy - Helper Methods

    /// <summary>
    /// Gets the key of the specified item.
    /// </summary>
    /// <param name="item">A value indicating the source.</param>
    /// <returns>A key.</returns>
    public string GetKey(ISource item)
    {
      if (item == null)
        return null;
      // Saved items are keyed by SourceId, e.g. 42 gives "42", and any temporary context key is
      // cleared because the id now identifies the item.
      if (!item.DataRowStateIsNew)
      {
        item.DataRowContextKey = null;
        return item.SourceId.ToString();
      }
      else
      {
        // New items have no id yet. They get "New:" plus a fresh GUID, assigned once and stored on
        // the item, so later calls return the same key and a merge can recognise the same unsaved
        // item.
        if (System.String.IsNullOrWhiteSpace(item.DataRowContextKey))
          item.DataRowContextKey = "New:" + System.Guid.NewGuid().ToString();
        return item.DataRowContextKey;
      }
    }
    /// <summary>
    /// Gets the key of the item with the specified field values.
    /// </summary>
    /// <param name="sourceId">A value indicating the sourceId.</param>
    public string GetKey(int sourceId)
    {
      // Formats with the invariant culture, so 42 always gives "42" whatever the thread culture
      // is.
      return sourceId.ToString(CultureInfo.InvariantCulture);
    }
    #endregion
    #region Import

    /// <summary>
    /// Imports the values from the source object to the destination object.
    /// </summary>
    /// <param name="destination">A value indicating the destination object.</param>
    /// <param name="source">A value indicating the source object.</param>
    public void Import(TEntity destination, ISource source)
    {
      Import(destination, source, null, string.Empty);
    }
    /// <summary>
    /// Imports the values from the source object to the destination object.
    /// </summary>
    /// <param name="destination">A value indicating the destination object.</param>
    /// <param name="source">A value indicating the source object.</param>
    /// <param name="copySettings">A value instructing how the import operation should be performed.</param>
    public void Import(TEntity destination, ISource source, Zendenia.Data.CopySettings copySettings)
    {
      Import(destination, source, copySettings, string.Empty);
    }
    internal void Import(TEntity destination, ISource source, Zendenia.Data.CopySettings copySettings, string parent)
    {
      // Nothing is imported if either side is null; missing settings mean a default CopySettings.
      if (destination == null)
        return;
      if (source == null)
        return;
      if (copySettings == null)
        copySettings = new Zendenia.Data.CopySettings();

      // FieldCopyOption is a flag set. PrimaryKeys copies SourceId, and NonPrimaryKeys copies
      // every other column, including the TaskId foreign key. With both flags set all fields are
      // copied; with neither, none are.
      if ((copySettings.FieldCopyOption & Zendenia.Business.FieldCopyOptions.PrimaryKeys) != Zendenia.Business.FieldCopyOptions.None)
      {
        destination.SourceId = source.SourceId;
      }
      if ((copySettings.FieldCopyOption & Zendenia.Business.FieldCopyOptions.NonPrimaryKeys) != Zendenia.Business.FieldCopyOptions.None)
      {
        destination.IgnoredFiles = source.IgnoredFiles;
        destination.IncludeSubfolders = source.IncludeSubfolders;
        destination.IsEnabled = source.IsEnabled;
        destination.Path = source.Path;
        destination.SearchPatterns = source.SearchPatterns;
        destination.TaskId = source.TaskId;
      }

      switch (copySettings.ChildrenOption)
      {
        case Zendenia.Data.MergeOption.Append:
          break;
        case Zendenia.Data.MergeOption.None:
          break;
      }
      // ParentOption decides how the Task parent is handled; Merge and any value not listed take
      // the same branch, while Append and None leave the destination's Task as it is.
      switch (copySettings.ParentOption)
      {
        case Zendenia.Data.MergeOption.Append:
          break;
        case Zendenia.Data.MergeOption.None:
          break;
        case Zendenia.Data.MergeOption.Merge:
        default:
          // An existing destination Task is updated in place from source.Task. Otherwise the
          // source's Task is copied, unless this import was started from the task side (parent
          // "Task"); that check keeps a task-to-source copy from copying the task again. The
          // "Source" argument tells the TaskManager which side the nested call came from.
          if (destination.Task != null)
            EntityFacadeManager.GenericEntityFacade.TaskManager.Import(destination.Task, source.Task, copySettings, @"Source");
          else if ((source.Task != null) && (parent != "Task"))
            destination.Task = EntityFacadeManager.GenericEntityFacade.TaskManager.Copy(source.Task, copySettings, @"Source");
          break;
      }

      // With IncludeDataRowContext, a new source first gets its temporary key from GetKey, so the
      // context the destination takes over carries that key; without it, only an explicitly given
      // DataRowState is applied.
      if (copySettings.IncludeDataRowContext)
      {
        if (source.DataRowStateIsNew)
          GetKey(source);
        destination.SetDataRowContext(source, copySettings.DataRowState);
      }
      else if (copySettings.DataRowState != null)
        destination.SetDataRowContext(null, copySettings.DataRowState);
    }

    /// <summary>
    /// Imports the values from the source list to the destination list.
    /// </summary>
    /// <param name="destination">A value indicating the destination list.</param>
    /// <param name="source">A value indicating the source list.</param>
    public void Import(TList destination, IEnumerable<ISource> source)
    {
      Import(destination, source, null, string.Empty);
    }
    /// <summary>
    /// Imports the values from the source list to the destination list.
    /// </summary>
    /// <param name="destination">A value indicating the destination list.</param>
    /// <param name="source">A value indicating the source list.</param>
    /// <param name="copySettings">A value instructing how the import operation should be performed.</param>
    public void Import(TList destination, IEnumerable<ISource> source, Zendenia.Data.CopySettings copySettings)
    {
      Import(destination, source, copySettings, string.Empty);
    }
    /// <summary>
    /// Imports the values from the response to the destination list.
    /// </summary>
    /// <param name="destination">A value indicating the destination list.</param>
    /// <param name="source">A value indicating the source.</param>
    /// <param name="copySettings">A value instructing how the import operation should be performed.</param>
    public void Import(TList destination, Zendenia.Data.FetchListResponse<ISource> source, Zendenia.Data.CopySettings copySettings)
    {
      // A null response is ignored. Its items go through the regular list import, and then a
      // non-null TotalRowCount is copied to a destination that tracks one.
      if (source == null)
        return;
      Import(destination, source.Items, copySettings, string.Empty);
      if (source.TotalRowCount != null)
      {
        var totalRowCount = destination as Zendenia.Data.ITotalRowCount;
        if (totalRowCount != null)
          totalRowCount.TotalRowCount = source.TotalRowCount.Value;
      }
    }
    internal void Import(TList destination, IEnumerable<ISource> source, Zendenia.Data.CopySettings copySettings, string parent)
    {
      // A null list or an empty source does nothing. MergeOption None stops the import only when
      // the caller passed the settings; defaults created here go straight to the switch.
      if (destination == null)
        return;
      if (source == null)
        return;
      if (!source.Any())
        return;
      if (copySettings == null)
        copySettings = new Zendenia.Data.CopySettings();
      else if (copySettings.MergeOption == Zendenia.Data.MergeOption.None)
        return;

      // List-changed events are turned off while items are added, so listeners are not notified
      // once per item, and they are turned back on after the switch.
      var destinationCollection = destination as Zendenia.Collections.ISupportsListChangedEvents;
      if (destinationCollection != null)
        destinationCollection.RaiseListChangedEvents = false;
      switch (copySettings.MergeOption)
      {
        case Zendenia.Data.MergeOption.Merge:
          {
            // Merge indexes the destination by GetKey, which also sets or clears the destination
            // items' DataRowContextKey. A source item with a matching key updates that item; any
            // other item is copied and added. Example: the destination holds SourceId 5 and the
            // source holds 5 and 8, so item 5 is updated and a copy of 8 is appended.
            var destinationDictionary = destination.ToDictionary(GetKey, true);
            foreach (var item2 in source)
            {
              var item1 = item2;
              var key = GetKey(item1);
              if (destinationDictionary.ContainsKey(key))
              {
                var item = destinationDictionary[key];
                Import((TEntity)item, item1, copySettings, parent);
              }
              else
              {
                var item = (ISource)Copy(item1, copySettings, parent);
                if (item != null)
                {
                  // The copy gets the source item's key, so a new, unsaved item can still be
                  // matched by a later merge from the same source.
                  if (copySettings.IncludeDataRowContext)
                    item.DataRowContextKey = GetKey(item1);
                  EntityFacadeManager.ResourceManager.Add(destination, item);
                }
              }
            }
            break;
          }
        case Zendenia.Data.MergeOption.Append:
          break;
        default:
          // Every other option appends a copy of each source item; items rejected by the row
          // filter come back from Copy as null and are skipped.
          foreach (var item2 in source)
          {
            var item1 = item2;
            var item = (ISource)Copy(item1, copySettings, parent);
            if (item != null)
            {
              if (copySettings.IncludeDataRowContext)
                item.DataRowContextKey = GetKey(item1);
              EntityFacadeManager.ResourceManager.Add(destination, item);
            }
          }

          // When the row filter includes deleted rows, the source list's pending delete keys are
          // carried over, so IsDirty on the destination still sees those deletions.
          if ((copySettings.RowFilter & Zendenia.Data.DataRowFilters.Deleted) == Zendenia.Data.DataRowFilters.Deleted)
          {
            var listContextProvider = source as Zendenia.Data.IListContextProvider;
            var listContextProviderDestination = destination as Zendenia.Data.IListContextProvider;
            if ((listContextProvider != null) && (listContextProviderDestination != null))
            {
              foreach (var item2 in listContextProvider.DeletedItemKeys)
                listContextProviderDestination.DeletedItemKeys.Add(item2);
            }
          }
          break;
      }
      if (destinationCollection != null)
        destinationCollection.RaiseListChangedEvents = true;
      // A TotalRowCount known on the source list is copied to a destination list that can hold
      // one.
      var totalRowCountSource = source as Zendenia.Data.ITotalRowCount;
      if (totalRowCountSource != null)
      {
        var totalRowCountDestination = destination as Zendenia.Data.ITotalRowCount;
        if (totalRowCountDestination != null)
          totalRowCountDestination.TotalRowCount = totalRowCountSource.TotalRowCount;
      }
    }
    #endregion
    #region Is - Methods

    /// <summary>
    /// Gets a value indicating whether the source is busy.
    /// </summary>
    /// <param name="value">A value indicating the source that will be tested.</param>
    /// <returns>true if the source is busy; otherwise false.</returns>
    public bool IsBusy(ISource value)
    {
      if (value == null)
        return false;
      // A source is busy if it reports itself busy through IBusyParentProvider, or if the
      // TaskManager reports its Task as busy.
      var busyComposite = value as Zendenia.Data.IBusyParentProvider;
      if ((busyComposite != null) && busyComposite.IsSelfBusy)
        return true;
      if ((value.Task != null) && EntityFacadeManager.GenericEntityFacade.TaskManager.IsBusy(value.Task))
        return true;
      return false;
    }
    /// <summary>
    /// Gets a value indicating whether the source list is busy.
    /// </summary>
    /// <param name="value">A value indicating the source list that will be tested.</param>
    /// <returns>true if the source list is busy; otherwise false.</returns>
    public bool IsBusy(IEnumerable<ISource> value)
    {
      if (value == null)
        return false;
      // A list is busy as soon as one item is busy; the loop stops at the first such item.
      foreach (var item in value)
      {
        if (IsBusy(item))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Gets a value indicating whether the source is dirty.
    /// </summary>
    /// <param name="value">A value indicating the source that will be tested.</param>
    /// <returns>true if the source is dirty; otherwise false.</returns>
    public bool IsDirty(ISource value)
    {
      if (value == null)
        return false;
      // The source's own changes are checked first; otherwise a dirty Task makes the source dirty
      // too.
      if (value.DataRowStateIsSelfDirty)
        return true;
      if ((value.Task != null) && EntityFacadeManager.GenericEntityFacade.TaskManager.IsDirty(value.Task))
        return true;
      return false;
    }
    /// <summary>
    /// Gets a value indicating whether the source list is dirty.
    /// </summary>
    /// <param name="value">A value indicating the source list that will be tested.</param>
    /// <returns>true if the source list is dirty; otherwise false.</returns>
    public bool IsDirty(IEnumerable<ISource> value)
    {
      if (value == null)
        return false;

      // Pending deletions alone make the list dirty, even when every remaining item is clean.
      var listContextProvider = value as Zendenia.Data.IListContextProvider;
      if (listContextProvider != null && listContextProvider.DeletedItemKeys.Any())
        return true;
      foreach (var item in value)
      {
        if (IsDirty(item))
          return true;
      }
      return false;
    }

    #endregion
    #region Validate

    /// <summary>
    /// Evaluates all validation rules and returns broken rules. 
    /// </summary>
    /// <param name="value">A value indicating the source.</param>
    /// <returns>Broken rules.</returns>
    public Zendenia.Data.BrokenRuleCollection Validate(ISource value)
    {
      return Validate(value, null);
    }
    /// <summary>
    /// Evaluates all validation rules and returns broken rules. 
    /// </summary>
    /// <param name="value">A value indicating the source.</param>
    /// <param name="settings">A value instructing how the validation should be performed.</param>
    /// <returns>Broken rules.</returns>
    public Zendenia.Data.BrokenRuleCollection Validate(ISource value, Zendenia.Data.ValidationSettings settings)
    {
      // A null source gives an empty rule collection.
      var brokenRules = new Zendenia.Data.BrokenRuleCollection();
      if (value == null)
        return brokenRules;
      if (settings == null)
        settings = new Zendenia.Data.ValidationSettings();

      // ValidateProperties normalises the three string fields in place through GetValidString, so
      // validation can change the entity; it adds no broken rules for them.
      if (settings.ValidateProperties)
      {
        value.IgnoredFiles = Zendenia.Business.ValidationManager.GetValidString(value.IgnoredFiles, false);
        value.Path = Zendenia.Business.ValidationManager.GetValidString(value.Path, false);
        value.SearchPatterns = Zendenia.Business.ValidationManager.GetValidString(value.SearchPatterns, false);
      }

      // ValidateParents adds the Task's broken rules, validated with the same settings.
      if (settings.ValidateParents)
      {
        if (value.Task != null)
          brokenRules.Import(EntityFacadeManager.GenericEntityFacade.TaskManager.Validate(value.Task, settings));
      }
      return brokenRules;
    }
    /// <summary>
    /// Evaluates all validation rules and returns broken rules. 
    /// </summary>
    /// <param name="value">A value indicating the source list.</param>
    /// <returns>Broken rules.</returns>
    public Zendenia.Data.BrokenRuleCollection Validate(IEnumerable<ISource> value)
    {
      return Validate(value, null);
    }
    /// <summary>
    /// Evaluates all validation rules and returns broken rules. 
    /// </summary>
    /// <param name="value">A value indicating the source list.</param>
    /// <param name="settings">A value instructing how the validation should be performed.</param>
    /// <returns>Broken rules.</returns>
    public Zendenia.Data.BrokenRuleCollection Validate(IEnumerable<ISource> value, Zendenia.Data.ValidationSettings settings)
    {
      var brokenRules = new Zendenia.Data.BrokenRuleCollection();
      if (value == null)
        return brokenRules;

      // Rules from all items are combined into one collection; a null item adds an empty
      // collection.
      foreach (var item in value)
      {
        var brokenRule = Validate(item, settings);
        brokenRules.Import(brokenRule);
      }
      return brokenRules;
    }
    #endregion
    #region Public - Methods

    /// <summary>
    /// Initializes the source with default values.
    /// </summary>
    /// <param name="value">A value indicating the source.</param>
    public void InitializeDefaultValues(ISource value)
    {
      if (value == null)
        return;
      // Resets every column to its default: empty strings, false flags, no SourceId and TaskId 0.
      // The Task reference is left as it is.
      value.IgnoredFiles = string.Empty;
      value.IncludeSubfolders = false;
      value.IsEnabled = false;
      value.Path = string.Empty;
      value.SearchPatterns = string.Empty;
      value.SourceId = null;
      value.TaskId = 0;
    }

    #endregion
    #region Construction

    /// <summary>
    /// Creates a new instance of a <c>SourceManager</c> object
    /// with the specified value indicating the entity facade manager.
    /// </summary>
    /// <param name="entityFacadeManager">A value indicating the entity facade manager.</param>
    public SourceManager(IEntityFacadeManager entityFacadeManager)
    {
      // This manager is the only route to the ResourceManager and to the TaskManager used by every
      // cascading call. If it is null, any call that reaches it throws NullReferenceException.
      EntityFacadeManager = entityFacadeManager;
    }

    /// <summary>
    /// Gets or sets a value indicating the entity facade manager.
    /// </summary>
    private IEntityFacadeManager EntityFacadeManager { get; set; }
    #endregion
  }
}
