using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.LogManager.Data.Fields;

namespace Zendenia.LogManager.Data.Model.EntityManagers
{
	/// <summary>
	/// A class used to manage LogScopeItem instances.
	/// </summary>
	/// <remarks>
	/// <para>This class provides support for validation, copying, merging and other business oriented operations.</para>
	/// <para>Instances of this class are obtained from an instance of the GenericEntityFacade class.</para>
	/// </remarks>
	public class LogScopeItemManager<TEntity, TList> where TEntity : ILogScopeItem where TList : System.Collections.Generic.IEnumerable<ILogScopeItem>
	{
		#region Public Methods

		/// <summary>
		/// Remove all items that are flagged as deleted and accept modifications by resetting the state attributes.
		/// </summary>
		/// <param name="value">The instance to be processed.</param>
		public void AcceptChanges(ILogScopeItem value)
		{
			if (value == null) return;
			if (value.DataRowStateIsDeleted)
			{
				value.SetDataRowContext(null, DataRowState.Deleted);
				return;
			}
			if (!value.DataRowStateIsDirty) return;
			value.SetDataRowContext(null, DataRowState.Unchanged);
			if (value.LogScopeItemCategories != null) EntityFacadeManager.GenericEntityFacade.LogScopeItemCategoryManager.AcceptChanges(value.LogScopeItemCategories);
		}
		/// <summary>
		/// Remove all items that are flagged as deleted and accept modifications by resetting the state attributes.
		/// </summary>
		/// <param name="value">The instance to be processed.</param>
		public void AcceptChanges(System.Collections.Generic.IEnumerable<ILogScopeItem> value)
		{
			if (value == null) return;
			var listContextProvider = value as Zendenia.Data.IListContextProvider;
			if (listContextProvider != null) listContextProvider.DeletedItemKeys.Clear();
			foreach (var item in value)
			{
				AcceptChanges(item);
			}
		}
		/// <summary>
		/// Recursively set the value of the specified instance field.
		/// </summary>
		/// <param name="items">The list of business entities to be processed.</param>
		/// <param name="fieldName">The name of the instance field.</param>
		/// <param name="value">The new value.</param>
		/// <param name="cascade">A boolean value indicating whether to proceed the operation to descendants.</param>
		/// <param name="raisePropertyChanged">A boolean value indicating whether to raise the OnPropertyChanged event.</param>
		/// <param name="updateState">A boolean value indicating whether to update the state of the instance.</param>
		public void LoadInstanceField(System.Collections.Generic.IEnumerable<ILogScopeItem> items, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (items == null) return;
			foreach (var item in items)
			{
				LoadInstanceField(item, fieldName, value, cascade, raisePropertyChanged, updateState);
			}
		}
		/// <summary>
		/// Recursively set the value of the specified business entity property.
		/// </summary>
		/// <param name="item">The business entity to be processed.</param>
		/// <param name="fieldId">An enumerator value that indicates which field value must be changed.</param>
		/// <param name="value">The new value.</param>
		/// <param name="cascade">A boolean value indicating whether to proceed the operation to descendants.</param>
		/// <param name="raisePropertyChanged">A boolean value indicating whether to raise the OnPropertyChanged event.</param>
		/// <param name="updateState">A boolean value indicating whether to update the state of the instance.</param>
		public void LoadInstanceField(ILogScopeItem item, LogScopeItemField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			this.LoadInstanceField(item, fieldId.ToString(), value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Recursively set the value of the specified business entity property. A null value is
		/// ignored for the fields that cannot hold null (CreatedTime, EventTypeId, LogScopeId).
		/// </summary>
		/// <param name="item">The business entity to be processed.</param>
		/// <param name="fieldName">The name of the instance field.</param>
		/// <param name="value">The new value.</param>
		/// <param name="cascade">A boolean value indicating whether to proceed the operation to descendants.</param>
		/// <param name="raisePropertyChanged">A boolean value indicating whether to raise the OnPropertyChanged event.</param>
		/// <param name="updateState">A boolean value indicating whether to update the state of the instance.</param>
		public void LoadInstanceField(ILogScopeItem item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null) return;
			if (fieldName == null) return;
			switch (fieldName.ToUpperInvariant())
			{
				case "CREATEDTIME":
					if (value == null) return;
					item.CreatedTime = Zendenia.Business.ValidationManager.GetValidDateTime(Convert.ToDateTime(value, System.Globalization.CultureInfo.InvariantCulture));
					OnPropertyChanged(item, nameof(ILogScopeItem.CreatedTime), raisePropertyChanged, updateState);
					break;
				case "EVENTTYPEID":
					if (value == null) return;
					item.EventTypeId = (EventType)Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
					OnPropertyChanged(item, nameof(ILogScopeItem.EventTypeId), raisePropertyChanged, updateState);
					break;
				case "LOGSCOPEID":
					if (value == null) return;
					value = Zendenia.Business.ValidationManager.GetValidInt64(value);
					item.LogScopeId = (long)value;
					OnPropertyChanged(item, nameof(ILogScopeItem.LogScopeId), raisePropertyChanged, updateState);
					if (cascade)
					{
						// A loaded scope with another id no longer belongs to the item.
						if (item.LogScope != null && item.LogScope.LogScopeId != item.LogScopeId) item.LogScope = null;
					}
					break;
				case "LOGSCOPEITEMID":
					value = Zendenia.Business.ValidationManager.GetValidInt64(value, null, null);
					item.LogScopeItemId = (long?)value;
					OnPropertyChanged(item, nameof(ILogScopeItem.LogScopeItemId), raisePropertyChanged, updateState);
					if (cascade)
					{
						if (item.LogScopeItemCategories != null)
						{
							EntityFacadeManager.GenericEntityFacade.LogScopeItemCategoryManager.LoadInstanceField(item.LogScopeItemCategories, "LogScopeItemId", value, cascade, raisePropertyChanged, updateState);
						}
					}
					break;
				case "MESSAGE":
					item.Message = Zendenia.Business.ValidationManager.GetValidString(value, false) as string;
					OnPropertyChanged(item, nameof(ILogScopeItem.Message), raisePropertyChanged, updateState);
					break;
				case "TITLE":
					item.Title = Zendenia.Business.ValidationManager.GetValidString(value, false) as string;
					OnPropertyChanged(item, nameof(ILogScopeItem.Title), raisePropertyChanged, updateState);
					break;
				case "USERID":
					item.UserId = Zendenia.Business.ValidationManager.GetValidString(value, false) as string;
					OnPropertyChanged(item, nameof(ILogScopeItem.UserId), raisePropertyChanged, updateState);
					break;
				case "SERVERCONNECTIONID":
					value = Zendenia.Business.ValidationManager.GetValidInt32(value, null, null);
					item.ServerConnectionId = (int?)value;
					OnPropertyChanged(item, nameof(ILogScopeItem.ServerConnectionId), raisePropertyChanged, updateState);
					break;
				case "LOGSCOPE":
					item.LogScope = value as ILogScope;
					OnPropertyChanged(item, nameof(ILogScopeItem.LogScope), raisePropertyChanged, updateState);
					if (cascade)
					{
						if (item.LogScope != null && item.LogScope.LogScopeId.HasValue && item.LogScope.LogScopeId.Value != item.LogScopeId)
							this.LoadInstanceField(item, "LogScopeId", item.LogScope.LogScopeId.Value, cascade, raisePropertyChanged, updateState);
					}
					break;
				case "LOGSCOPEITEMCATEGORIES":
					item.LogScopeItemCategories = value as System.Collections.Generic.IEnumerable<ILogScopeItemCategory>;
					OnPropertyChanged(item, nameof(ILogScopeItem.LogScopeItemCategories), raisePropertyChanged, updateState);
					if (cascade)
					{
						if (item.LogScopeItemCategories != null)
						{
							EntityFacadeManager.GenericEntityFacade.LogScopeItemCategoryManager.LoadInstanceField(item.LogScopeItemCategories, "LogScopeItemId", item.LogScopeItemId, cascade, raisePropertyChanged, updateState);
						}
					}
					break;
			}
		}
		/// <summary>
		/// Create and copy a new business entity instance.
		/// </summary>
		/// <param name="value">The source instance.</param>
		/// <returns>A new business entity instance containing copied values.</returns>
		public TEntity Copy(ILogScopeItem value)
		{
			return Copy(value, null, string.Empty);
		}
		/// <summary>
		/// Create and copy a new business entity instance.
		/// </summary>
		/// <param name="value">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <returns>A new business entity instance containing copied values.</returns>
		public TEntity Copy(ILogScopeItem value, CopySettings copySettings)
		{
			return Copy(value, copySettings, string.Empty);
		}
		/// <summary>
		/// Create and copy a new business entity instance.
		/// </summary>
		/// <param name="value">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <param name="parent">The name of the parent entity type.</param>
		/// <returns>A new business entity instance containing copied values.</returns>
		internal TEntity Copy(ILogScopeItem value, CopySettings copySettings, string parent)
		{
			//Validations
			if (copySettings == null) copySettings = new CopySettings();
			if (!DataRowContextManager.IsValid(value, copySettings.RowFilter)) return default(TEntity);
			//Create instance
			var returnValue = (TEntity)EntityFacadeManager.ResourceManager.CreateLogScopeItem(null);
			if (returnValue == null) return default(TEntity);
			//Copy
			Import(returnValue, value, copySettings, parent);
			return returnValue;
		}
		/// <summary>
		/// Create and copy a new business entity list instance.
		/// </summary>
		/// <param name="value">The source instance.</param>
		/// <returns>A new business entity list instance containing copied values.</returns>
		public TList Copy(System.Collections.Generic.IEnumerable<ILogScopeItem> value)
		{
			return Copy(value, null, string.Empty);
		}
		/// <summary>
		/// Create and copy a new business entity list instance.
		/// </summary>
		/// <param name="value">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <returns>A new business entity list instance containing copied values.</returns>
		public TList Copy(System.Collections.Generic.IEnumerable<ILogScopeItem> value, CopySettings copySettings)
		{
			return Copy(value, copySettings, string.Empty);
		}
		/// <summary>
		/// Create and copy a new business entity list instance.
		/// </summary>
		/// <param name="value">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <param name="parent">The name of the parent entity type.</param>
		/// <returns>A new business entity list instance containing copied values.</returns>
		internal TList Copy(System.Collections.Generic.IEnumerable<ILogScopeItem> value, CopySettings copySettings, string parent)
		{
			//Create instance
			var returnValue = (TList)EntityFacadeManager.ResourceManager.CreateLogScopeItemCollection();
			//Copy
			Import(returnValue, value, copySettings, parent);
			return returnValue;
		}
		/// <summary>
		/// Determine the unique identifier of a business entity.
		/// </summary>
		/// <param name="item">The business entity instance.</param>
		/// <returns>The unique identifier of the entity instance as a string.</returns>
		public string GetKey(ILogScopeItem item)
		{
			if (item == null) return null;
			if (!item.DataRowStateIsNew)
			{
				item.DataRowContextKey = null;
				return item.LogScopeItemId.ToString();
			}
			if (string.IsNullOrWhiteSpace(item.DataRowContextKey)) item.DataRowContextKey = "New:" + Guid.NewGuid().ToString();
			return item.DataRowContextKey;
		}
		/// <summary>
		/// Copy and append the values of a business entity instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.</param>
		/// <param name="source">The source instance.</param>
		public void Import(TEntity destination, ILogScopeItem source)
		{
			Import(destination, source, null, string.Empty);
		}
		/// <summary>
		/// Copy and append the values of a business entity instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.</param>
		/// <param name="source">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		public void Import(TEntity destination, ILogScopeItem source, CopySettings copySettings)
		{
			Import(destination, source, copySettings, string.Empty);
		}
		/// <summary>
		/// Copy and append the values of a business entity instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.</param>
		/// <param name="source">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <param name="parent">The name of the parent entity type.</param>
		internal void Import(TEntity destination, ILogScopeItem source, CopySettings copySettings, string parent)
		{
			//Validations
			if (destination == null) return;
			if (source == null) return;
			if (copySettings == null) copySettings = new CopySettings();
			//Properties
			if ((copySettings.FieldCopyOption & FieldCopyOptions.PrimaryKeys) != FieldCopyOptions.None)
			{
				destination.LogScopeItemId = source.LogScopeItemId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.NonPrimaryKeys) != FieldCopyOptions.None)
			{
				destination.CreatedTime = source.CreatedTime;
				destination.EventTypeId = source.EventTypeId;
				destination.LogScopeId = source.LogScopeId;
				destination.Message = source.Message;
				destination.Title = source.Title;
				destination.UserId = source.UserId;
				destination.ServerConnectionId = source.ServerConnectionId;
			}
			//Child relations
			switch (copySettings.ChildrenOption)
			{
				case MergeOption.None:
					//Do nothing
					break;
				default:
					if (parent != "LogScopeItemCategory")
					{
						if (destination.LogScopeItemCategories != null) EntityFacadeManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(destination.LogScopeItemCategories, source.LogScopeItemCategories, copySettings, "LogScopeItem");
						else if (source.LogScopeItemCategories != null) destination.LogScopeItemCategories = EntityFacadeManager.GenericEntityFacade.LogScopeItemCategoryManager.Copy(source.LogScopeItemCategories, copySettings, "LogScopeItem");
					}
					break;
			}
			//Parent relations
			switch (copySettings.ParentOption)
			{
				case MergeOption.None:
					//Do nothing
					break;
				default:
					if (parent != "LogScope")
					{
						if (destination.LogScope != null) EntityFacadeManager.GenericEntityFacade.LogScopeManager.Import(destination.LogScope, source.LogScope, copySettings, "LogScopeItem");
						else if (source.LogScope != null) destination.LogScope = EntityFacadeManager.GenericEntityFacade.LogScopeManager.Copy(source.LogScope, copySettings, "LogScopeItem");
					}
					break;
			}
			//Data row context
			if (copySettings.IncludeDataRowContext)
			{
				if (source.DataRowStateIsNew) GetKey(source);
				destination.SetDataRowContext(source, copySettings.DataRowState);
			}
			else if (copySettings.DataRowState != null) destination.SetDataRowContext(null, copySettings.DataRowState);
		}
		/// <summary>
		/// Copy and append the values of a business entity list instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.</param>
		/// <param name="source">The source instance.</param>
		public void Import(TList destination, System.Collections.Generic.IEnumerable<ILogScopeItem> source)
		{
			Import(destination, source, null, string.Empty);
		}
		/// <summary>
		/// Copy and append the values of a business entity list instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.</param>
		/// <param name="source">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		public void Import(TList destination, System.Collections.Generic.IEnumerable<ILogScopeItem> source, CopySettings copySettings)
		{
			Import(destination, source, copySettings, string.Empty);
		}
		/// <summary>
		/// Copy and append the values of a business entity list instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.</param>
		/// <param name="source">The source response instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		public void Import(TList destination, FetchListResponse<ILogScopeItem> source, CopySettings copySettings)
		{
			if (source == null) return;
			Import(destination, source.Items, copySettings, string.Empty);
			if (source.TotalRowCount != null && destination is ITotalRowCount totalRowCount) totalRowCount.TotalRowCount = source.TotalRowCount.Value;
		}
		/// <summary>
		/// Copy and append the values of a business entity list instance to a destination instance:
		/// Merge updates the items with the same key and adds copies of the others, Append adds
		/// copies of all.
		/// </summary>
		/// <param name="destination">The destination instance.</param>
		/// <param name="source">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <param name="parent">The name of the parent entity type.</param>
		internal void Import(TList destination, System.Collections.Generic.IEnumerable<ILogScopeItem> source, CopySettings copySettings, string parent)
		{
			//Validations
			if (destination == null) return;
			if (source == null) return;
			if (!source.Any()) return;
			if (copySettings == null) copySettings = new CopySettings();
			else if (copySettings.MergeOption == MergeOption.None) return;
			using (var steward = new BusinessCollectionSettingsManager(destination as IBusinessCollectionSettingsProvider, BusinessCollectionEvents.None))
			{
				switch (copySettings.MergeOption)
				{
					case MergeOption.Merge:
						{
							var destinationDictionary = destination.ToDictionary(GetKey, true);
							foreach (var item in source)
							{
								var key = GetKey(item);
								if (destinationDictionary.ContainsKey(key))
								{
									Import((TEntity)destinationDictionary[key], item, copySettings, parent);
								}
								else
								{
									var entity = (ILogScopeItem)Copy(item, copySettings, parent);
									if (entity != null)
									{
										if (copySettings.IncludeDataRowContext) entity.DataRowContextKey = GetKey(item);
										EntityFacadeManager.ResourceManager.Add(destination, entity);
									}
								}
							}
						}
						break;
					default:
						foreach (var item in source)
						{
							var entity = (ILogScopeItem)Copy(item, copySettings, parent);
							if (entity != null)
							{
								if (copySettings.IncludeDataRowContext) entity.DataRowContextKey = GetKey(item);
								EntityFacadeManager.ResourceManager.Add(destination, entity);
							}
						}
						if ((copySettings.RowFilter & DataRowFilters.Deleted) == DataRowFilters.Deleted)
						{
							if (source is IListContextProvider sourceListContextProvider && destination is IListContextProvider deletedItemsDestination)
							{
								foreach (var key in sourceListContextProvider.DeletedItemKeys)
									deletedItemsDestination.DeletedItemKeys.Add(key);
							}
						}
						break;
				}
			}
			if (source is ITotalRowCount sourceTotalRowCount && destination is ITotalRowCount destinationTotalRowCount) destinationTotalRowCount.TotalRowCount = sourceTotalRowCount.TotalRowCount;
		}
		/// <summary>
		/// Determine whether a business entity is busy in an asynchronous operation.
		/// </summary>
		/// <param name="value">The business entity.</param>
		/// <returns>A boolean determining whether the business entity is busy.</returns>
		public bool IsBusy(ILogScopeItem value)
		{
			if (value == null) return false;
			var entityProvider = value as IBusyParentProvider;
			if (entityProvider?.IsSelfBusy == true) return true;
			if (value.LogScopeItemCategories != null && EntityFacadeManager.GenericEntityFacade.LogScopeItemCategoryManager.IsBusy(value.LogScopeItemCategories)) return true;
			return false;
		}
		/// <summary>
		/// Determine whether a business entity list is busy in an asynchronous operation.
		/// </summary>
		/// <param name="value">The business entity list.</param>
		/// <returns>A boolean determining whether the business entity list is busy.</returns>
		public bool IsBusy(System.Collections.Generic.IEnumerable<ILogScopeItem> value)
		{
			if (value == null) return false;
			foreach (var item in value)
			{
				if (this.IsBusy(item)) return true;
			}
			return false;
		}
		/// <summary>
		/// Determine whether a business entity is dirty and need to persisted to the storage.
		/// </summary>
		/// <param name="value">The business entity.</param>
		/// <returns>A boolean determining whether the business entity is dirty.</returns>
		public bool IsDirty(ILogScopeItem value)
		{
			if (value == null) return false;
			if (value.DataRowStateIsSelfDirty) return true;
			if (value.LogScopeItemCategories != null && EntityFacadeManager.GenericEntityFacade.LogScopeItemCategoryManager.IsDirty(value.LogScopeItemCategories)) return true;
			return false;
		}
		/// <summary>
		/// Determine whether a business entity list is dirty and need to persisted to the storage.
		/// </summary>
		/// <param name="value">The business entity list.</param>
		/// <returns>A boolean determining whether the business entity list is dirty.</returns>
		public bool IsDirty(System.Collections.Generic.IEnumerable<ILogScopeItem> value)
		{
			if (value == null) return false;
			if (value is IListContextProvider listContextProvider && listContextProvider.DeletedItemKeys.Any()) return true;
			foreach (var item in value)
			{
				if (this.IsDirty(item)) return true;
			}
			return false;
		}
		/// <summary>
		/// Validate a business entity and all its child items.
		/// </summary>
		/// <param name="value">The business entity to be validated.</param>
		/// <returns>A collection containing all detected broken rules, ordered descending by relevance.</returns>
		public BrokenRuleCollection Validate(ILogScopeItem value)
		{
			return Validate(value, null);
		}
		/// <summary>
		/// Validate a business entity and all its child items.
		/// </summary>
		/// <param name="value">The business entity to be validated.</param>
		/// <param name="settings">An object used to determine validation rules.</param>
		/// <returns>A collection containing all detected broken rules, ordered descending by relevance.</returns>
		public BrokenRuleCollection Validate(ILogScopeItem value, ValidationSettings settings)
		{
			var returnValue = new BrokenRuleCollection();
			if (value == null) return returnValue;
			if (settings == null) settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.CreatedTime = Zendenia.Business.ValidationManager.GetValidDateTime(value.CreatedTime);
				value.LogScopeItemId = Zendenia.Business.ValidationManager.GetValidInt64(value.LogScopeItemId, null, null);
				value.Message = Zendenia.Business.ValidationManager.GetValidString(value.Message, false);
				value.Title = Zendenia.Business.ValidationManager.GetValidString(value.Title, false);
				value.UserId = Zendenia.Business.ValidationManager.GetValidString(value.UserId, false);
				value.ServerConnectionId = Zendenia.Business.ValidationManager.GetValidInt32(value.ServerConnectionId, null, null);
			}
			if (settings.ValidateChildren)
			{
				if (value.LogScopeItemCategories != null) returnValue.Import(EntityFacadeManager.GenericEntityFacade.LogScopeItemCategoryManager.Validate(value.LogScopeItemCategories, settings));
			}
			return returnValue;
		}
		/// <summary>
		/// Validate a business entity list and all its child items.
		/// </summary>
		/// <param name="value">The business entity list to be validated.</param>
		/// <returns>A collection containing all detected broken rules, ordered descending by relevance.</returns>
		public BrokenRuleCollection Validate(System.Collections.Generic.IEnumerable<ILogScopeItem> value)
		{
			return Validate(value, null);
		}
		/// <summary>
		/// Validate a business entity list and all its child items.
		/// </summary>
		/// <param name="value">The business entity list to be validated.</param>
		/// <param name="settings">An object used to determine validation rules.</param>
		/// <returns>A collection containing all detected broken rules, ordered descending by relevance.</returns>
		public BrokenRuleCollection Validate(System.Collections.Generic.IEnumerable<ILogScopeItem> value, ValidationSettings settings)
		{
			var returnValue = new BrokenRuleCollection();
			if (value == null) return returnValue;
			foreach (var item in value)
			{
				returnValue.Import(this.Validate(item, settings));
			}
			return returnValue;
		}
		/// <summary>
		/// Assign default values to a business entity instance: a new information entry created now.
		/// </summary>
		/// <param name="value">The business entity instance.</param>
		public void InitializeDefaultValues(ILogScopeItem value)
		{
			if (value == null) return;
			value.CreatedTime = DateTime.UtcNow;
			value.EventTypeId = EventType.Information;
			value.LogScopeId = 0;
			value.LogScopeItemId = null;
			value.Message = string.Empty;
			value.Title = string.Empty;
			value.UserId = string.Empty;
			value.ServerConnectionId = null;
		}
		#endregion
		#region Private Methods

		private static void OnPropertyChanged(ILogScopeItem item, string propertyName, bool raisePropertyChanged, bool updateState)
		{
			if (raisePropertyChanged) (item as IOnPropertyChanged)?.OnPropertyChanged(propertyName, raisePropertyChanged, updateState);
		}
		#endregion
		#region Private Properties

		private IEntityFacadeManager EntityFacadeManager { get; set; }
		#endregion
		#region Constructors

		/// <summary>
		/// Initialize a new instance of the LogScopeItemManager class.
		/// </summary>
		/// <param name="entityFacadeManager">A class that provides access to entity managers and fatory objects.</param>
		public LogScopeItemManager(IEntityFacadeManager entityFacadeManager)
		{
			this.EntityFacadeManager = entityFacadeManager;
		}
		#endregion
	}
}
