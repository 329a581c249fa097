/*
 * Performs the business-side bookkeeping for LogScope entities and lists of them: it resets change
 * state, sets fields by name, copies and merges, checks busy and dirty flags, normalises property
 * values and assigns defaults. Most list methods loop over the items and call the single-entity
 * overload. Every step that touches the LogScopeItems children is handed to the
 * LogScopeItemManager, reached through the facade held in EntityFacadeManager. New entities and
 * lists come from the ResourceManager factory and are cast to TEntity and TList. Copy creates an
 * empty target and fills it through Import. List Import either appends or merges by the keys that
 * GetKey produces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.LogManager.Data.Fields;

namespace Zendenia.LogManager.Data.Model.EntityManagers
{
	/// <summary>
	/// A class used to manage LogScope instances.
	/// </summary>
	/// <remarks>
	/// <para>This class provides support for validation, copying, merging and other business oriented operations.</para>
	/// <para>Instances of this class are obtained from an instance of the GenericEntityFacade class. Facade classes provide a central place for entity
	/// management operations. They also enable optimizations such as lazy initialization, caching, and reuse of entity manager
	/// instances.</para>
	/// </remarks>
	public class LogScopeManager<TEntity, TList> where TEntity : ILogScope where TList : System.Collections.Generic.IEnumerable<ILogScope>
	{
		#region Public Methods

		/// <summary>
		/// Remove all items that are flagged as deleted and accept modifications by resetting the state attributes.
		/// </summary>
		/// <param name="value">The instance to be processed.</param>
		public void AcceptChanges(ILogScope value)
		{
			if (value == null) return;
			// A deleted entity keeps the Deleted state and loses its context source. The early
			// return skips the LogScopeItems, so a deleted scope's children are not reset here.
			if (value.DataRowStateIsDeleted)
			{
				value.SetDataRowContext(null, DataRowState.Deleted);
				return;
			}
			// An entity that is not dirty returns before its children are visited. Child changes
			// are therefore accepted only through a dirty parent or a direct call on the child
			// list.
			if (!value.DataRowStateIsDirty) return;
			// The entity is marked Unchanged first, and then the child list goes to the item
			// manager for the same treatment.
			value.SetDataRowContext(null, DataRowState.Unchanged);
			if (value.LogScopeItems != null) EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.AcceptChanges(value.LogScopeItems);
		}
		/// <summary>
		/// Remove all items that are flagged as deleted and accept modifications by resetting the state attributes.
		/// </summary>
		/// <param name="value">The instance to be processed.</param>
		public void AcceptChanges(System.Collections.Generic.IEnumerable<ILogScope> value)
		{
			if (value == null) return;
			// Only lists that implement IListContextProvider record the keys of removed items.
			// Clearing that record means a later IsDirty on the list no longer reports the
			// removals.
			var listContextProvider = value as Zendenia.Data.IListContextProvider;
			if (listContextProvider != null) listContextProvider.DeletedItemKeys.Clear();
			foreach(var item in value)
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
		public void LoadInstanceField(System.Collections.Generic.IEnumerable<ILogScope> items, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// A null list is ignored. Each item gets the same field name, value and flags.
			if (items == null) return;
			foreach(var item in items)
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
		public void LoadInstanceField(ILogScope item, LogScopeField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// The enum member's name becomes the field name, matched case-insensitively by the
			// string overload. It must spell one of the case labels below, or the call does
			// nothing.
			this.LoadInstanceField(item, fieldId.ToString(), value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Recursively set the value of the specified business entity property.
		/// </summary>
		/// <param name="item">The business entity to be processed.</param>
		/// <param name="fieldName">The name of the instance field.</param>
		/// <param name="value">The new value.</param>
		/// <param name="cascade">A boolean value indicating whether to proceed the operation to descendants.</param>
		/// <param name="raisePropertyChanged">A boolean value indicating whether to raise the OnPropertyChanged event.</param>
		/// <param name="updateState">A boolean value indicating whether to update the state of the instance.</param>
		public void LoadInstanceField(ILogScope item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null) return;
			// A null field name leaves the entity unchanged without an error, as does an unknown
			// name that falls out of the switch.
			if (fieldName == null) return;
			// Upper-casing with the invariant culture makes the match independent of the caller's
			// casing and of the current culture.
			switch (fieldName.ToUpperInvariant())
			{
				case "LOGSCOPEID":
					// ValidationManager normalises the raw value before the cast. The normalised
					// value, not the original, is what cascades to the children below.
					value = Zendenia.Business.ValidationManager.GetValidInt64(value, null, null);
					item.LogScopeId = (long?)value;
					if (raisePropertyChanged)
					{
						// The event is raised only when the entity implements IOnPropertyChanged.
						// Both flags are passed on to it.
						var businessEntity = item as IOnPropertyChanged;
						businessEntity?.OnPropertyChanged(nameof(ILogScope.LogScopeId), raisePropertyChanged, updateState);
					}
					// With cascade set, the new id is written into the LogScopeId field of every
					// child item, keeping the children's reference in line with the parent.
					if (cascade)
					{
						if (item.LogScopeItems != null)
						{
							EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.LoadInstanceField(item.LogScopeItems, "LogScopeId", value, cascade, raisePropertyChanged, updateState);
						}
					}
					break;
				case "NAME":
					// ValidationManager normalises the string with the arguments false and 500
					// before it is stored. A result that is not a string is stored as null through
					// the as cast.
					value = Zendenia.Business.ValidationManager.GetValidString(value, false, 500);
					item.Name = value as string;
					if (raisePropertyChanged)
					{
						var businessEntity = item as IOnPropertyChanged;
						businessEntity?.OnPropertyChanged(nameof(ILogScope.Name), raisePropertyChanged, updateState);
					}
					break;
				case "SERVERCONNECTIONID":
					// The value is normalised to an int? in the same way as the id, but nothing
					// cascades to the children.
					value = Zendenia.Business.ValidationManager.GetValidInt32(value, null, null);
					item.ServerConnectionId = (int?)value;
					if (raisePropertyChanged)
					{
						var businessEntity = item as IOnPropertyChanged;
						businessEntity?.OnPropertyChanged(nameof(ILogScope.ServerConnectionId), raisePropertyChanged, updateState);
					}
					break;
				case "LOGSCOPEITEMS":
					// A value that is not an IEnumerable<ILogScopeItem> sets the children to null
					// rather than failing.
					item.LogScopeItems = value as System.Collections.Generic.IEnumerable<ILogScopeItem>;
					if (raisePropertyChanged)
					{
						var businessEntity = item as IOnPropertyChanged;
						businessEntity?.OnPropertyChanged(nameof(ILogScope.LogScopeItems), raisePropertyChanged, updateState);
					}
					// Here the cascade pushes the parent's current LogScopeId into the newly
					// assigned children, so a replaced child list takes on this scope's id.
					if (cascade)
					{
						if (item.LogScopeItems != null)
						{
							EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.LoadInstanceField(item.LogScopeItems, "LogScopeId", item.LogScopeId, cascade, raisePropertyChanged, updateState);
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
		public TEntity Copy(ILogScope value)
		{
			// The three-argument overload replaces null settings with defaults. The empty parent
			// name means no relation is being followed.
			return Copy(value, null, string.Empty);
		}
		/// <summary>
		/// Create and copy a new business entity instance.
		/// </summary>
		/// <param name="value">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <returns>A new business entity instance containing copied values.</returns>
		public TEntity Copy(ILogScope value, CopySettings copySettings)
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
		internal TEntity Copy(ILogScope value, CopySettings copySettings, string parent)
		{
			//Validations
			if (copySettings == null) copySettings = new CopySettings();
			// Returns default, which is null for reference types, when the source fails the
			// settings' RowFilter. List Import relies on this null to leave filtered-out rows out
			// of the copy.
			if (!DataRowContextManager.IsValid(value, copySettings.RowFilter)) return default(TEntity);
			//Create instance
			var returnValue = (TEntity)EntityFacadeManager.ResourceManager.CreateLogScope(null);
			// A null from the factory also yields default instead of an exception.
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
		public TList Copy(System.Collections.Generic.IEnumerable<ILogScope> value)
		{
			return Copy(value, null, string.Empty);
		}
		/// <summary>
		/// Create and copy a new business entity list instance.
		/// </summary>
		/// <param name="value">The source instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <returns>A new business entity list instance containing copied values.</returns>
		public TList Copy(System.Collections.Generic.IEnumerable<ILogScope> value, CopySettings copySettings)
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
		internal TList Copy(System.Collections.Generic.IEnumerable<ILogScope> value, CopySettings copySettings, string parent)
		{
			//Create instance
			var returnValue = (TList)EntityFacadeManager.ResourceManager.CreateLogScopeCollection();
			//Copy
			Import(returnValue, value, copySettings, parent);
			// The new collection is returned even when Import added nothing, for example for a
			// null or empty source.
			return returnValue;
		}
		/// <summary>
		/// Determine the unique identifier of a business entity.
		/// </summary>
		/// <param name="item">The business entity instance.</param>
		/// <returns>The unique identifier of the entity instance as a string.</returns>
		public string GetKey(ILogScope item)
		{
			if (item == null) return null;
			// A stored entity is keyed by its id, for example LogScopeId 42 gives "42". Its
			// temporary context key is cleared, so only new entities carry one.
			if (!item.DataRowStateIsNew)
			{
				item.DataRowContextKey = null;
				return item.LogScopeId.ToString();
			}
			// A new entity has no usable id, so it gets a "New:" plus GUID key on the first call
			// and keeps it on later calls. This changes the entity itself, and Merge matches
			// drafts by this same key.
			if (string.IsNullOrWhiteSpace(item.DataRowContextKey)) item.DataRowContextKey = "New:" + Guid.NewGuid().ToString();
			return item.DataRowContextKey;
		}
		/// <summary>
		/// Determine the unique identifier based on entity characteristics.
		/// </summary>
		/// <param name="logScopeId">The unique identifier of the LogScope.</param>
		/// <returns>The unique identifier of the entity instance as a string.</returns>
		public string GetKey(long logScopeId)
		{
			// Uses the invariant culture so the text does not depend on the current culture's
			// number format.
			return logScopeId.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Copy and append the values of a business entity instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.
		/// Values from the source instance are added to this instance.</param>
		/// <param name="source">The source instance.
		/// Values from this instance are copied to the destination instance.</param>
		public void Import(TEntity destination, ILogScope source)
		{
			Import(destination, source, null, string.Empty);
		}
		/// <summary>
		/// Copy and append the values of a business entity instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.
		/// Values from the source instance are added to this instance.</param>
		/// <param name="source">The source instance.
		/// Values from this instance are copied to the destination instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		public void Import(TEntity destination, ILogScope source, CopySettings copySettings)
		{
			Import(destination, source, copySettings, string.Empty);
		}
		/// <summary>
		/// Copy and append the values of a business entity instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.
		/// Values from the source instance are added to this instance.</param>
		/// <param name="source">The source instance.
		/// Values from this instance are copied to the destination instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <param name="parent">The name of the parent entity type.</param>
		internal void Import(TEntity destination, ILogScope source, CopySettings copySettings, string parent)
		{
			//Validations
			if (destination == null) return;
			// A null destination or source makes the import a no-op.
			if (source == null) return;
			// Default settings are used when none are given. CopySettings decides which fields and
			// relations they copy.
			if (copySettings == null) copySettings = new CopySettings();
			//Properties
			if ((copySettings.FieldCopyOption & FieldCopyOptions.PrimaryKeys) != FieldCopyOptions.None)
			{
				// Runs only when FieldCopyOption has the PrimaryKeys flag. Both flags can be set
				// together, so a full copy runs this block and the next.
				destination.LogScopeId = source.LogScopeId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.NonPrimaryKeys) != FieldCopyOptions.None)
			{
				// Name and ServerConnectionId are copied only under the NonPrimaryKeys flag. With
				// neither flag set, no scalar field is copied.
				destination.Name = source.Name;
				destination.ServerConnectionId = source.ServerConnectionId;
			}
			//Child relations
			switch (copySettings.ChildrenOption)
			{
				case MergeOption.None:
					//Do nothing
					break;
				// Any ChildrenOption other than None copies the children.
				default:
					// A call whose parent is "LogScopeItem" skips the children, and child imports
					// are passed "LogScope". Each manager can therefore tell which relation it
					// came through and does not follow it back.
					if (parent != "LogScopeItem")
					{
						// An existing destination child list is imported into in place; otherwise
						// the source list, if any, is copied into a new collection. With both
						// null, the children stay null.
						if (destination.LogScopeItems != null) EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.Import(destination.LogScopeItems, source.LogScopeItems, copySettings, "LogScope");
						else if (source.LogScopeItems != null) destination.LogScopeItems = EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.Copy(source.LogScopeItems, copySettings, "LogScope");
					}
					break;
			}
			//Parent relations
			switch (copySettings.ParentOption)
			{
				// No case here changes the destination, so every ParentOption leaves it as it is.
				case MergeOption.None:
					//Do nothing
					break;
			}
			//Data row context
			if (copySettings.IncludeDataRowContext)
			{
				// A new source gets its "New:" key before its context is passed on. The
				// destination then takes over the same key, and later merges can match the two.
				if (source.DataRowStateIsNew) GetKey(source);
				// The destination's row context is taken from the source, with the state given in
				// the settings.
				destination.SetDataRowContext(source, copySettings.DataRowState);
			}
			else if (copySettings.DataRowState != null) destination.SetDataRowContext(null, copySettings.DataRowState);
		}
		/// <summary>
		/// Copy and append the values of a business entity list instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.
		/// Values from the source enumerable are added to this list.</param>
		/// <param name="source">The source instance.
		/// Values from this instance are copied to the destination instance.</param>
		public void Import(TList destination, System.Collections.Generic.IEnumerable<ILogScope> source)
		{
			Import(destination, source, null, string.Empty);
		}
		/// <summary>
		/// Copy and append the values of a business entity list instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.
		/// Values from the source enumerable are added to this list.</param>
		/// <param name="source">The source instance.
		/// Values from this instance are copied to the destination instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		public void Import(TList destination, System.Collections.Generic.IEnumerable<ILogScope> source, CopySettings copySettings)
		{
			Import(destination, source, copySettings, string.Empty);
		}
		/// <summary>
		/// Copy and append the values of a business entity list instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.
		/// Values from the source response list are added to this instance.</param>
		/// <param name="source">The source response instance.
		/// Values from this instance are copied to the destination instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		public void Import(TList destination, FetchListResponse<ILogScope> source, CopySettings copySettings)
		{
			if (source == null) return;
			Import(destination, source.Items, copySettings, string.Empty);
			// This assignment runs after the list import, so the response's total row count, when
			// set, overrides any count copied during that import.
			if (source.TotalRowCount != null && destination is ITotalRowCount totalRowCount) totalRowCount.TotalRowCount = source.TotalRowCount.Value; //May fail if some items are filtered out
		}
		/// <summary>
		/// Copy and append the values of a business entity list instance to a destination instance.
		/// </summary>
		/// <param name="destination">The destination instance.
		/// Values from the source enumerable are added to this list.</param>
		/// <param name="source">The source instance.
		/// Values from this instance are copied to the destination instance.</param>
		/// <param name="copySettings">Object that defines optional copy settings.</param>
		/// <param name="parent">The name of the parent entity type.</param>
		internal void Import(TList destination, System.Collections.Generic.IEnumerable<ILogScope> source, CopySettings copySettings, string parent)
		{
			//Validations
			if (destination == null) return;
			if (source == null) return;
			// An empty source returns before the settings are examined. It therefore never changes
			// the destination's total row count or deleted keys.
			if (!source.Any()) return;
			// Null settings take defaults and skip the MergeOption None check. Explicit settings
			// with MergeOption None make the whole import a no-op.
			if (copySettings == null) copySettings = new CopySettings();
			else if (copySettings.MergeOption == MergeOption.None) return;
			// The scope object gets the destination's settings provider and
			// BusinessCollectionEvents.None and is disposed when the additions end. A destination
			// without IBusinessCollectionSettingsProvider passes null.
			using(var steward = new BusinessCollectionSettingsManager(destination as IBusinessCollectionSettingsProvider, BusinessCollectionEvents.None))
			{
				switch (copySettings.MergeOption)
				{
					case MergeOption.Merge:
						{
							// Destination items are indexed by GetKey, which also assigns or
							// clears their context keys as a side effect.
							var destinationDictionary = destination.ToDictionary(GetKey, true);
							foreach (var item in source)
							{
								var draftItem = item;
								// Example: a saved source item with id 7 gets the key "7" and
								// updates the destination entity with the same id in place. A new
								// source item gets its "New:" key, which matches only a
								// destination item carrying the same key; otherwise the item is
								// copied and appended.
								var key = GetKey(draftItem);
								if (destinationDictionary.ContainsKey(key))
								{
									var entity = destinationDictionary[key];
									// A matched item is updated field by field, and the
									// destination keeps its own object.
									Import((TEntity)entity, draftItem, copySettings, parent);
								}
								else
								{
									// Copy returns null for items excluded by the RowFilter, and
									// those items are then not added.
									var entity = (ILogScope)Copy(draftItem, copySettings, parent);
									if (entity != null)
									{
										// The copy carries the draft's key, so a later merge from
										// the same draft finds it instead of adding a duplicate.
										if (copySettings.IncludeDataRowContext) entity.DataRowContextKey = GetKey(draftItem);
										// Items are added through the ResourceManager rather than
										// directly to the enumerable.
										EntityFacadeManager.ResourceManager.Add(destination, entity);
									}
								}
							}
						}
						break;
					default:
						// Without Merge every source item is appended, so importing the same list
						// twice yields duplicates.
						foreach (var item in source)
						{
							var draftItem = item;
							var entity = (ILogScope)Copy(draftItem, copySettings, parent);
							if (entity != null)
							{
								if (copySettings.IncludeDataRowContext) entity.DataRowContextKey = GetKey(draftItem);
								EntityFacadeManager.ResourceManager.Add(destination, entity);
							}
						}
						// Only this branch transfers the source list's deleted keys, and only when
						// the RowFilter includes Deleted and both lists implement
						// IListContextProvider. The Merge branch leaves deleted keys untouched.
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
			// Runs after both branches. When both sides implement ITotalRowCount, the source's
			// total replaces the destination's old value.
			if (source is ITotalRowCount sourceTotalRowCount && destination is ITotalRowCount destinationTotalRowCount) destinationTotalRowCount.TotalRowCount = sourceTotalRowCount.TotalRowCount;
		}
		/// <summary>
		/// Determine whether a business entity is busy in an asynchronous operation.
		/// </summary>
		/// <param name="value">The business entity.</param>
		/// <returns>A boolean determining whether the business entity is busy.</returns>
		public bool IsBusy(ILogScope value)
		{
			if (value == null) return false;
			var entityProvider = value as IBusyParentProvider;
			// Only entities that implement IBusyParentProvider can report themselves busy; for any
			// other entity only the children are checked.
			if (entityProvider?.IsSelfBusy == true) return true;
			// Any busy child makes the parent busy.
			if (value.LogScopeItems != null && EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.IsBusy(value.LogScopeItems)) return true;
			return false;
		}
		/// <summary>
		/// Determine whether a business entity list is busy in an asynchronous operation.
		/// </summary>
		/// <param name="value">The business entity list.</param>
		/// <returns>A boolean determining whether the business entity list is busy.</returns>
		public bool IsBusy(System.Collections.Generic.IEnumerable<ILogScope> value)
		{
			if (value == null) return false;
			// Stops at the first busy item.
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
		public bool IsDirty(ILogScope value)
		{
			if (value == null) return false;
			// The entity's own change flag is checked first and then its children, through the
			// item manager. A clean scope with one changed item therefore counts as dirty.
			if (value.DataRowStateIsSelfDirty) return true;
			if (value.LogScopeItems != null && EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.IsDirty(value.LogScopeItems)) return true;
			return false;
		}
		/// <summary>
		/// Determine whether a business entity list is dirty and need to persisted to the storage.
		/// </summary>
		/// <param name="value">The business entity list.</param>
		/// <returns>A boolean determining whether the business entity list is dirty.</returns>
		public bool IsDirty(System.Collections.Generic.IEnumerable<ILogScope> value)
		{
			if (value == null) return false;
			// Pending deleted keys make the list dirty even when every remaining item is clean.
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
		public BrokenRuleCollection Validate(ILogScope value)
		{
			return Validate(value, null);
		}
		/// <summary>
		/// Validate a business entity and all its child items.
		/// </summary>
		/// <param name="value">The business entity to be validated.</param>
		/// <param name="settings">An object used to determine validation rules.</param>
		/// <returns>A collection containing all detected broken rules, ordered descending by relevance.</returns>
		public BrokenRuleCollection Validate(ILogScope value, ValidationSettings settings)
		{
			var returnValue = new BrokenRuleCollection();
			if (value == null) return returnValue;
			if (settings == null) settings = new ValidationSettings();
			// Properties are normalised in place through ValidationManager and written back, so
			// Validate can change the entity's values, not only inspect them.
			if (settings.ValidateProperties)
			{
				value.LogScopeId = Zendenia.Business.ValidationManager.GetValidInt64(value.LogScopeId, null, null);
				value.Name = Zendenia.Business.ValidationManager.GetValidString(value.Name, false, 500);
				value.ServerConnectionId = Zendenia.Business.ValidationManager.GetValidInt32(value.ServerConnectionId, null, null);
			}
			if (settings.ValidateChildren)
			{
				// Children are validated with the same settings.
				if (value.LogScopeItems != null) EntityFacadeManager.GenericEntityFacade.LogScopeItemManager.Validate(value.LogScopeItems, settings);
			}
			return returnValue;
		}
		/// <summary>
		/// Validate a business entity list and all its child items.
		/// </summary>
		/// <param name="value">The business entity list to be validated.</param>
		/// <returns>A collection containing all detected broken rules, ordered descending by relevance.</returns>
		public BrokenRuleCollection Validate(System.Collections.Generic.IEnumerable<ILogScope> value)
		{
			return Validate(value, null);
		}
		/// <summary>
		/// Validate a business entity list and all its child items.
		/// </summary>
		/// <param name="value">The business entity list to be validated.</param>
		/// <param name="settings">An object used to determine validation rules.</param>
		/// <returns>A collection containing all detected broken rules, ordered descending by relevance.</returns>
		public BrokenRuleCollection Validate(System.Collections.Generic.IEnumerable<ILogScope> value, ValidationSettings settings)
		{
			var returnValue = new BrokenRuleCollection();
			if (value == null) return returnValue;
			foreach (var item in value)
			{
				var brokenRules = this.Validate(item, settings);
				// The broken rules of every item are merged into one collection for the list.
				returnValue.Import(brokenRules);
			}
			return returnValue;
		}
		/// <summary>
		/// Assign default values to a business entity instance.
		/// </summary>
		/// <param name="value">The business entity instance.</param>
		public void InitializeDefaultValues(ILogScope value)
		{
			if (value == null) return;
			// Ids are set to null and Name to an empty string rather than null. The children are
			// not touched.
			value.LogScopeId = null;
			value.Name = string.Empty;
			value.ServerConnectionId = null;
		}
		#endregion
		#region Private Properties

		/// <summary>
		/// Set once by the constructor. It supplies both the facade used to reach the child-item
		/// manager and the ResourceManager factories.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }
		#endregion
		#region Constructors

		/// <summary>
		/// Initialize a new instance of the LogScopeManager class.
		/// </summary>
		/// <param name="entityFacadeManager">A class that provides access to entity managers and fatory objects.</param>
		public LogScopeManager(IEntityFacadeManager entityFacadeManager)
		{
			this.EntityFacadeManager = entityFacadeManager;
		}
		#endregion
	}
}
