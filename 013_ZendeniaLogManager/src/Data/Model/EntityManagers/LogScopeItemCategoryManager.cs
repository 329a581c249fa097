using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia;
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;

namespace Zendenia.LogManager.Data.Model.EntityManagers
{
	/// <summary>
	/// An entity manager for the LogScopeItemCategory class.
	/// </summary>
	public class LogScopeItemCategoryManager<TEntity, TList> where TEntity : ILogScopeItemCategory where TList : IEnumerable<ILogScopeItemCategory>
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="entityFacadeManager">An entity facade manager.</param>
		public LogScopeItemCategoryManager(IEntityFacadeManager entityFacadeManager)
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion

		#region Functions

		/// <summary>
		/// Accepts all changes in a LogScopeItemCategory instance.
		/// </summary>
		/// <param name="value">A LogScopeItemCategory instance.</param>
		public void AcceptChanges(ILogScopeItemCategory value)
		{
			// Deleted rows keep the Deleted state and only dirty rows are reset to Unchanged. The
			// LogScopeItem parent is accepted only when this row was dirty.
			if (value == null)
				return;
			if (value.DataRowStateIsDeleted)
			{
				value.SetDataRowContext(null, DataRowState.Deleted);
			}
			else if (value.DataRowStateIsDirty)
			{
				value.SetDataRowContext(null, DataRowState.Unchanged);
				if (value.LogScopeItem != null)
					this.EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.AcceptChanges(value.LogScopeItem);
			}
		}
		/// <summary>
		/// Accepts all changes in an IEnumerable LogScopeItemCategory collection.
		/// </summary>
		/// <param name="value">An IEnumerable LogScopeItemCategory collection.</param>
		public void AcceptChanges(IEnumerable<ILogScopeItemCategory> value)
		{
			if (value == null)
				return;
			// The keys of the rows tracked as deleted are cleared before the remaining rows are
			// accepted.
			if (value is IListContextProvider cp)
				cp.DeletedItemKeys.Clear();
			foreach (var item in value)
				this.AcceptChanges(item);
		}
		/// <summary>
		/// Loads a LogScopeItemCategory field.
		/// </summary>
		/// <param name="items">An IEnumerable LogScopeItemCategory collection.</param>
		/// <param name="fieldName">Specifies the name of the field.</param>
		/// <param name="value">Specifies the value that will be assigned to the field.</param>
		/// <param name="cascade">Specifies whether or no nested objects and related objects will be updated.</param>
		/// <param name="raisePropertyChanged">Specifies whether or no the PropertyChanged event will be raised.</param>
		/// <param name="updateState">Specifies whether or no the state instance will be updated.</param>
		public void LoadInstanceField(IEnumerable<ILogScopeItemCategory> items, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (items == null)
				return;
			foreach (var item in items)
				this.LoadInstanceField(item, fieldName, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Loads a LogScopeItemCategory field.
		/// </summary>
		/// <param name="item">A LogScopeItemCategory instance.</param>
		/// <param name="fieldId">Specifies the id of the field.</param>
		/// <param name="value">Specifies the value that will be assigned to the field.</param>
		/// <param name="cascade">Specifies whether or no nested objects and related objects will be updated.</param>
		/// <param name="raisePropertyChanged">Specifies whether or no the PropertyChanged event will be raised.</param>
		/// <param name="updateState">Specifies whether or no the state instance will be updated.</param>
		public void LoadInstanceField(ILogScopeItemCategory item, Fields.LogScopeItemCategoryField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			this.LoadInstanceField(item, fieldId.ToString(), value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Loads a LogScopeItemCategory field.
		/// </summary>
		/// <param name="item">A LogScopeItemCategory instance.</param>
		/// <param name="fieldName">Specifies the name of the field.</param>
		/// <param name="value">Specifies the value that will be assigned to the field.</param>
		/// <param name="cascade">Specifies whether or no nested objects and related objects will be updated.</param>
		/// <param name="raisePropertyChanged">Specifies whether or no the PropertyChanged event will be raised.</param>
		/// <param name="updateState">Specifies whether or no the state instance will be updated.</param>
		public void LoadInstanceField(ILogScopeItemCategory item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			IOnPropertyChanged ou;

			if (item == null)
				return;
			if (fieldName == null)
				return;
			// Field names are matched without regard to case, and an unknown name does nothing.
			// For example, "category" and "Category" both reach the CATEGORY case.
			switch (fieldName.ToUpperInvariant())
			{
				case "CATEGORY":
					// The category value is passed through the string validator with a limit of
					// 200 before it is assigned.
					value = ValidationManager.GetValidString(value, false, 200);
					item.Category = (string)value;
					if (raisePropertyChanged)
					{
						ou = item as IOnPropertyChanged;
						if (ou != null)
							ou.OnPropertyChanged("Category", raisePropertyChanged, updateState);
					}
					break;
				case "LOGSCOPEITEMID":
					// A null value is ignored because LogScopeItemId is a non-nullable long and
					// the cast below would fail.
					if (value == null)
						return;
					value = ValidationManager.GetValidInt64(value);
					item.LogScopeItemId = (long)value;
					if (raisePropertyChanged)
					{
						ou = item as IOnPropertyChanged;
						if (ou != null)
							ou.OnPropertyChanged("LogScopeItemId", raisePropertyChanged, updateState);
					}
					if (cascade)
					{
						if (item.LogScopeItem != null)
						{
							// Changing LogScopeItemId with cascade drops a loaded LogScopeItem
							// whose id no longer matches, so the reference and the id cannot
							// disagree.
							if (item.LogScopeItem.LogScopeItemId != item.LogScopeItemId)
								item.LogScopeItem = null;
						}
					}
					break;
				case "LOGSCOPEITEM":
					item.LogScopeItem = value as ILogScopeItem;
					if (raisePropertyChanged)
					{
						ou = item as IOnPropertyChanged;
						if (ou != null)
							ou.OnPropertyChanged("LogScopeItem", raisePropertyChanged, updateState);
					}
					if (cascade)
					{
						if (item.LogScopeItem != null)
						{
							// Setting LogScopeItem with cascade also copies its id into
							// LogScopeItemId, and that recursive call checks that both still
							// match.
							if ((item.LogScopeItem.LogScopeItemId.HasValue) && (item.LogScopeItem.LogScopeItemId.Value != item.LogScopeItemId))
								this.LoadInstanceField(item, "LogScopeItemId", item.LogScopeItem.LogScopeItemId.Value, cascade, raisePropertyChanged, updateState);
						}
					}
					break;
			}
		}
		/// <summary>
		/// Makes a copy from a LogScopeItemCategory instance.
		/// </summary>
		/// <param name="value">A LogScopeItemCategory instance.</param>
		/// <returns>A new LogScopeItemCategory instance.</returns>
		public TEntity Copy(ILogScopeItemCategory value)
		{
			return Copy(value, null, String.Empty);
		}
		/// <summary>
		/// Makes a copy from a LogScopeItemCategory instance.
		/// </summary>
		/// <param name="value">A LogScopeItemCategory instance.</param>
		/// <param name="copySettings">Specifies the settings that will be used for the copying operation.</param>
		/// <returns>A new LogScopeItemCategory instance.</returns>
		public TEntity Copy(ILogScopeItemCategory value, CopySettings copySettings)
		{
			return Copy(value, copySettings, String.Empty);
		}
		/// <summary>
		/// Returns default(TEntity) when the row fails the row filter or when the resource manager
		/// cannot create an instance.
		/// </summary>
		internal TEntity Copy(ILogScopeItemCategory value, CopySettings copySettings, string parent)
		{
			if (copySettings == null)
				copySettings = new CopySettings();
			if (DataRowContextManager.IsValid(value, copySettings.RowFilter) == false)
				return default(TEntity);
			TEntity result = (TEntity)(object)this.EntityFacadeManager.ResourceManager.CreateLogScopeItemCategory(null);
			if (result == null)
				return default(TEntity);
			else
			{
				this.Import(result, value, copySettings, parent);
				return result;
			}
		}
		/// <summary>
		/// Makes a copy from an IEnumerable LogScopeItemCategory collection.
		/// </summary>
		/// <param name="value">An IEnumerable LogScopeItemCategory collection.</param>
		/// <returns>A new IEnumerable LogScopeItemCategory collection.</returns>
		public TList Copy(IEnumerable<ILogScopeItemCategory> value)
		{
			return Copy(value, null, String.Empty);
		}
		/// <summary>
		/// Makes a copy from an IEnumerable LogScopeItemCategory collection.
		/// </summary>
		/// <param name="value">An IEnumerable LogScopeItemCategory collection.</param>
		/// <param name="copySettings">Specifies the settings that will be used for the copying operation.</param>
		/// <returns>A new IEnumerable LogScopeItemCategory collection.</returns>
		public TList Copy(IEnumerable<ILogScopeItemCategory> value, CopySettings copySettings)
		{
			return Copy(value, copySettings, String.Empty);
		}
		internal TList Copy(IEnumerable<ILogScopeItemCategory> value, CopySettings copySettings, string parent)
		{
			TList result = (TList)(object)this.EntityFacadeManager.ResourceManager.CreateLogScopeItemCategoryCollection();
			this.Import(result, value, copySettings, parent);
			return result;
		}
		/// <summary>
		/// Returns a data row key.
		/// </summary>
		/// <param name="item">A LogScopeItemCategory instance.</param>
		/// <returns>A key string.</returns>
		public string GetKey(ILogScopeItemCategory item)
		{
			if (item == null)
				return null;
			else if (item.DataRowStateIsNew == false)
			{
				// DataRowContextKey is cleared for saved rows, so a temporary key left over from
				// before the first save is dropped.
				item.DataRowContextKey = null;
				return item.Category + @"." + item.LogScopeItemId.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			else
			{
				// The GUID is created only once per new row. Regenerating it would break matching
				// between source and destination during merges.
				if (String.IsNullOrWhiteSpace(item.DataRowContextKey))
					item.DataRowContextKey = @"New:" + Guid.NewGuid().ToString();
				return item.DataRowContextKey;
			}
		}
		/// <summary>
		/// Returns a data row key.
		/// </summary>
		/// <param name="category">Specifies the value of the property.</param>
		/// <param name="logScopeItemId">Specifies the value of the property.</param>
		/// <returns>A key string.</returns>
		public string GetKey(string category, long logScopeItemId)
		{
			return category + @"." + logScopeItemId.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Copies an entity instance.
		/// </summary>
		/// <param name="destination">Specifies the destination entity instance.</param>
		/// <param name="source">Specifies the source entity instance.</param>
		public void Import(TEntity destination, ILogScopeItemCategory source)
		{
			this.Import(destination, source, null, String.Empty);
		}
		/// <summary>
		/// Copies an entity instance.
		/// </summary>
		/// <param name="destination">Specifies the destination entity instance.</param>
		/// <param name="source">Specifies the source entity instance.</param>
		/// <param name="copySettings">Specifies the settings that will be used for the copying operation.</param>
		public void Import(TEntity destination, ILogScopeItemCategory source, CopySettings copySettings)
		{
			this.Import(destination, source, copySettings, String.Empty);
		}
		internal void Import(TEntity destination, ILogScopeItemCategory source, CopySettings copySettings, string parent)
		{
			if (destination == null)
				return;
			if (source == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			if ((copySettings.FieldCopyOption & FieldCopyOptions.PrimaryKeys) != FieldCopyOptions.None)
			{
				destination.Category = source.Category;
				destination.LogScopeItemId = source.LogScopeItemId;
			}
			switch (copySettings.ChildrenOption)
			{
				case MergeOption.None:
					break;
			}
			switch (copySettings.ParentOption)
			{
				case MergeOption.None:
					break;
				default:
					// If the destination already has a LogScopeItem, it is updated in place;
					// otherwise a copy of the source's LogScopeItem is attached. The parent name
					// tells the nested import which way it is walking, and the check on
					// "LogScopeItem" stops a copy started from a LogScopeItem from copying back
					// into it.
					if (destination.LogScopeItem != null)
						this.EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.Import(destination.LogScopeItem, source.LogScopeItem, copySettings, "LogScopeItemCategory");
					else if ((source.LogScopeItem != null) && (parent != "LogScopeItem"))
						destination.LogScopeItem = this.EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.Copy(source.LogScopeItem, copySettings, "LogScopeItemCategory");
					break;
			}
			if (copySettings.IncludeDataRowContext)
			{
				// Calling GetKey here makes sure a new source row has its DataRowKey before its
				// context is copied to the destination.
				if (source.DataRowStateIsNew)
					this.GetKey(source);
				destination.SetDataRowContext(source, copySettings.DataRowState);
			}
			else
			{
				if (copySettings.DataRowState.HasValue)
					destination.SetDataRowContext(null, copySettings.DataRowState);
			}
		}
		/// <summary>
		/// Copies an entity collection.
		/// </summary>
		/// <param name="destination">Specifies the destination entity collection.</param>
		/// <param name="source">Specifies the source entity collection.</param>
		public void Import(TList destination, IEnumerable<ILogScopeItemCategory> source)
		{
			this.Import(destination, source, null, String.Empty);
		}
		/// <summary>
		/// Copies an entity collection.
		/// </summary>
		/// <param name="destination">Specifies the destination entity collection.</param>
		/// <param name="source">Specifies the source entity collection.</param>
		/// <param name="copySettings">Specifies the settings that will be used for the copying operation.</param>
		public void Import(TList destination, IEnumerable<ILogScopeItemCategory> source, CopySettings copySettings)
		{
			Import(destination, source, copySettings, String.Empty);
		}
		/// <summary>
		/// Copies an entity collection.
		/// </summary>
		/// <param name="destination">Specifies the destination entity collection.</param>
		/// <param name="source">Specifies the source entity collection.</param>
		/// <param name="copySettings">Specifies the settings that will be used for the copying operation.</param>
		public void Import(TList destination, FetchListResponse<ILogScopeItemCategory> source, CopySettings copySettings)
		{
			if (source == null) return;
			this.Import(destination, source.Items, copySettings, String.Empty);
			// The response's total row count overrides any count set by the list import, but only
			// when it has a value.
			if (source.TotalRowCount.HasValue)
			{
				if (destination is ITotalRowCount trc)
					trc.TotalRowCount = source.TotalRowCount.Value;
			}
		}
		/// <summary>
		/// Merges a source list into a destination list according to copySettings.MergeOption. An
		/// empty or null source returns before the total row count is copied, so the destination
		/// keeps its old count. With explicit settings, MergeOption.None is a no-op; with null
		/// settings, the defaults from new CopySettings() apply.
		/// </summary>
		internal void Import(TList destination, IEnumerable<ILogScopeItemCategory> source, CopySettings copySettings, string parent)
		{
			if (destination == null)
				return;
			if (source == null)
				return;
			if (source.Any() == false)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			else if (copySettings.MergeOption == MergeOption.None)
				return;

			Dictionary<string, ILogScopeItemCategory> dic;
			IListContextProvider sourceListContext;
			IListContextProvider destinationListContext;
			ITotalRowCount destinationTotalRowCount;
			ITotalRowCount sourceTotalRowCount;
			List<ILogScopeItemCategory> remove;
			ILogScopeItemCategory child;
			ILogScopeItemCategory add;
			string key;

			// The event manager wraps the whole merge, so its disposal marks the end of all
			// collection changes made inside the using block.
			using (var ee = new BusinessCollectionSettingsManager(destination as IBusinessCollectionSettingsProvider))
			{
				switch (copySettings.MergeOption)
				{
					case MergeOption.Merge:
						// Merge updates matching rows in place and appends copies of source
						// rows whose key is not yet in the destination.
						dic = ((IEnumerable<ILogScopeItemCategory>)destination).ToDictionary(GetKey, true);
						foreach (var sc in source)
						{
							add = sc;
							key = GetKey(add);
							if (dic.ContainsKey(key))
							{
								child = dic[key];
								this.Import((TEntity)child, add, copySettings, parent);
							}
							else
							{
								child = (ILogScopeItemCategory)Copy(add, copySettings, parent);
								if (child != null)
								{
									// The copy is given the source row's key, so a new row keeps
									// the same identity in both lists.
									if (copySettings.IncludeDataRowContext)
										child.DataRowContextKey = this.GetKey(add);
									this.EntityFacadeManager.ResourceManager.Add((IEnumerable<ILogScopeItemCategory>)destination, child);
								}
							}
						}
						break;
					// The default branch appends a copy of every source row without matching keys,
					// so repeated imports add duplicates.
					default:
						foreach (var sc in source)
						{
							add = sc;
							child = (ILogScopeItemCategory)Copy(add, copySettings, parent);
							if (child != null)
							{
								if (copySettings.IncludeDataRowContext)
									child.DataRowContextKey = GetKey(add);
								this.EntityFacadeManager.ResourceManager.Add((IEnumerable<ILogScopeItemCategory>)destination, child);
							}
						}
						// The keys of deleted source rows are carried over only when the row filter
						// asks for them and both lists keep deleted keys.
						if ((copySettings.RowFilter & DataRowFilters.Deleted) == DataRowFilters.Deleted)
						{
							sourceListContext = source as IListContextProvider;
							destinationListContext = destination as IListContextProvider;
							if (sourceListContext != null && destinationListContext != null)
							{
								foreach (var deletedKey in sourceListContext.DeletedItemKeys)
									destinationListContext.DeletedItemKeys.Add(deletedKey);
							}
						}
						break;
				}
			}
			sourceTotalRowCount = source as ITotalRowCount;
			if (sourceTotalRowCount != null)
			{
				destinationTotalRowCount = destination as ITotalRowCount;
				if (destinationTotalRowCount != null)
					destinationTotalRowCount.TotalRowCount = sourceTotalRowCount.TotalRowCount;
			}
		}
		/// <summary>
		/// Determines whether an entity instance is busy.
		/// </summary>
		/// <param name="value">A LogScopeItemCategory instance.</param>
		/// <returns>true if the instance is busy; otherwise, false.</returns>
		public bool IsBusy(ILogScopeItemCategory value)
		{
			if (value == null)
				return false;
			// A row is busy if it is busy itself or if its LogScopeItem parent is busy.
			if (value is IBusyParentProvider ap)
			{
				if (ap.IsSelfBusy)
					return true;
			}
			if (value.LogScopeItem != null)
			{
				if (this.EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.IsBusy(value.LogScopeItem) == true)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Determines whether an entity collection is busy.
		/// </summary>
		/// <param name="value">An IEnumerable LogScopeItemCategory collection.</param>
		/// <returns>true if the collection is busy; otherwise, false.</returns>
		public bool IsBusy(IEnumerable<ILogScopeItemCategory> value)
		{
			if (value == null)
				return false;
			foreach (var item in value)
			{
				if (this.IsBusy(item) == true)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Determines whether an entity instance is dirty.
		/// </summary>
		/// <param name="value">A LogScopeItemCategory instance.</param>
		/// <returns>true if the instance is dirty; otherwise, false.</returns>
		public bool IsDirty(ILogScopeItemCategory value)
		{
			if (value == null)
				return false;
			if (value.DataRowStateIsSelfDirty)
				return true;
			if (value.LogScopeItem != null)
			{
				if (this.EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.IsDirty(value.LogScopeItem) == true)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Determines whether an entity collection is dirty.
		/// </summary>
		/// <param name="value">An IEnumerable LogScopeItemCategory collection.</param>
		/// <returns>true if the collection is dirty; otherwise, false.</returns>
		public bool IsDirty(IEnumerable<ILogScopeItemCategory> value)
		{
			if (value == null)
				return false;
			if (value is IListContextProvider provider)
			{
				// Any pending deletion makes the list dirty, even when every remaining row is
				// clean.
				if (provider.DeletedItemKeys.Any())
					return true;
			}
			foreach (var item in value)
			{
				if (this.IsDirty(item) == true)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Validates an entity instance.
		/// </summary>
		/// <param name="value">A LogScopeItemCategory instance.</param>
		/// <returns>A collection of broken rules.</returns>
		public BrokenRuleCollection Validate(ILogScopeItemCategory value)
		{
			return Validate(value, null);
		}
		/// <summary>
		/// Validates an entity instance.
		/// </summary>
		/// <param name="value">A LogScopeItemCategory instance.</param>
		/// <param name="settings">Specifies the settings that will be used for the validation.</param>
		/// <returns>A collection of broken rules.</returns>
		public BrokenRuleCollection Validate(ILogScopeItemCategory value, ValidationSettings settings)
		{
			BrokenRuleCollection result = new BrokenRuleCollection();

			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();

			// Validation here rewrites Category and LogScopeItemId with validated values in place
			// instead of adding broken rules, so the returned collection holds only the parent's.
			if (settings.ValidateProperties)
			{
				value.Category = ValidationManager.GetValidString(value.Category, false, 200);
				value.LogScopeItemId = ValidationManager.GetValidInt64(value.LogScopeItemId);
			}
			if (settings.ValidateParents)
			{
				if (value.LogScopeItem != null)
					result.Import(this.EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.Validate(value.LogScopeItem, settings));
			}
			return result;
		}
		/// <summary>
		/// Validates an entity collection.
		/// </summary>
		/// <param name="value">An IEnumerable LogScopeItemCategory collection.</param>
		/// <returns>A collection of broken rules.</returns>
		public BrokenRuleCollection Validate(IEnumerable<ILogScopeItemCategory> value)
		{
			return Validate(value, null);
		}
		/// <summary>
		/// Validates an entity collection.
		/// </summary>
		/// <param name="value">An IEnumerable LogScopeItemCategory collection.</param>
		/// <param name="settings">Specifies the settings that will be used for the validation.</param>
		/// <returns>A collection of broken rules.</returns>
		public BrokenRuleCollection Validate(IEnumerable<ILogScopeItemCategory> value, ValidationSettings settings)
		{
			BrokenRuleCollection result = new BrokenRuleCollection();

			if (value == null)
				return result;
			foreach (var item in value)
			{
				BrokenRuleCollection brc = Validate(item, settings);
				result.Import(brc);
			}
			return result;
		}
		/// <summary>
		/// Initializes a LogScopeItemCategory instance with default values.
		/// </summary>
		/// <param name="value">A LogScopeItemCategory instance.</param>
		public void InitializeDefaultValues(ILogScopeItemCategory value)
		{
			if (value == null)
				return;
			// Defaults are an empty category and an id of 0.
			value.Category = string.Empty;
			value.LogScopeItemId = 0;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the entity facade manager.
		/// </summary>
		/// <value>An entity facade manager.</value>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
	}
}
