/*
 * Manages state and copying for log context entities. It resets row state after saving, sets
 * fields by name, copies and merges entities and lists, builds cache keys, and reports busy, dirty
 * and validation status. Each collection overload loops over the items and calls the matching
 * single-item overload, so per-item rules live in one place. Copy creates a blank entity or list
 * through the facade manager's ResourceManager and fills it with Import, which follows the
 * CopySettings flags for keys, fields, row context and merge mode. Merges match items by GetKey,
 * and a new item keeps its generated key across copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;

namespace Zendenia.LogManager.Data.ConfigModel.EntityManagers
{
	/// <summary>
	/// The entity manager of log contexts.
	/// </summary>
	/// <typeparam name="TEntity">The entity type.</typeparam>
	/// <typeparam name="TList">The list type.</typeparam>
	public class LogContextManager<TEntity, TList>
		where TEntity : ILogContext
		where TList : IEnumerable<ILogContext>
	{

		#region Public Methods

		/// <summary>
		/// Updates the specified instance's data row context to reflect that no changes has been made to the instance since it was created, changed or deleted.
		/// </summary>
		/// <param name="value">An instance of the class.</param>
		public void AcceptChanges(ILogContext value)
		{

			if (value == null) return;

			// Only deleted and dirty items change: a deleted item stays Deleted and a dirty item
			// becomes Unchanged, both with a null source context. Items that are neither keep
			// their state.
			if (value.DataRowStateIsDeleted)
				value.SetDataRowContext(null, DataRowState.Deleted);
			else if (value.DataRowStateIsDirty)
			{

				value.SetDataRowContext(null, DataRowState.Unchanged);
			}

		}

		/// <summary>
		/// Updates all the specified collection items' data row contexts to reflect that no changes has been made to the collection items since they were created, changed or deleted.
		/// </summary>
		/// <param name="value">A collection of class instances.</param>
		public void AcceptChanges(IEnumerable<ILogContext> value)
		{
			if (value == null) return;

			// Pending deletion keys are cleared first. IsDirty reports the list as dirty while any
			// key remains, so leaving them would keep the list dirty after every item is accepted.
			IListContextProvider o;
			o = value as IListContextProvider;
			if (o != null)
				o.DeletedItemKeys.Clear();

			foreach (ILogContext x in value)
				AcceptChanges(x);
		}
		
		/// <summary>
		/// Loads the specified field of the item without updating the state of the item.
		/// </summary>
		public void LoadInstanceField(IEnumerable<ILogContext> items, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// Sets the same field value on every item; a null list is ignored.
			if (items == null) return;

			foreach (ILogContext x in items)
				LoadInstanceField(x, fieldName, value, cascade, raisePropertyChanged, updateState);
		}

		/// <summary>
		/// Loads the specified field of the item without updating the state of the item.
		/// </summary>
		public void LoadInstanceField(ILogContext item, Fields.LogContextField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// The enum member's name is passed as text. Matching is case-insensitive, so a member
			// spelled like the property, such as LogContextId, reaches the LOGCONTEXTID case.
			LoadInstanceField(item, fieldId.ToString(), value, cascade, raisePropertyChanged, updateState);
		}

		/// <summary>
		/// Loads the specified field of the item without updating the state of the item.
		/// </summary>
		public void LoadInstanceField(ILogContext item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null) return;
			if (fieldName == null) return;

			// Upper-casing makes the match case-insensitive, so "category", "Category" and
			// "CATEGORY" all reach the first case. A name that matches no case makes the call do
			// nothing.
			var fieldInstance = fieldName.ToUpperInvariant();
			switch (fieldInstance)
			{
				case "CATEGORY":
					// The value passes through ValidationManager before the cast, so the property
					// gets what ValidationManager returns rather than the raw input.
					value = ValidationManager.GetValidString(value, false);
					item.Category = (string)value;

					// The event is raised only when the item implements IOnPropertyChanged, and
					// raisePropertyChanged and updateState are passed to it unchanged.
					if (raisePropertyChanged)
					{
						var o = item as IOnPropertyChanged;
						if (o != null)
							o.OnPropertyChanged("Category", raisePropertyChanged, updateState);
					}
					break;
				case "CONTENT":
					value = ValidationManager.GetValidString(value, false);
					item.Content = (string)value;

					if (raisePropertyChanged)
					{
						var o = item as IOnPropertyChanged;
						if (o != null)
							o.OnPropertyChanged("Content", raisePropertyChanged, updateState);
					}
					break;
				case "EVENTTYPEID":
					// Unlike the other fields there is no conversion here. The cast unboxes, so
					// value must be null or a boxed EventType; anything else throws
					// InvalidCastException.
					item.EventTypeId = (Zendenia.Logging.EventType?)value;

					if (raisePropertyChanged)
					{
						var o = item as IOnPropertyChanged;
						if (o != null)
							o.OnPropertyChanged("EventTypeId", raisePropertyChanged, updateState);
					}
					break;
				case "LOGCONTEXTID":
					// Whatever GetValidInt32 returns is cast to int?, so it must be null or an
					// int.
					value = ValidationManager.GetValidInt32(value);
					item.LogContextId = (int?)value;

					if (raisePropertyChanged)
					{
						var o = item as IOnPropertyChanged;
						if (o != null)
							o.OnPropertyChanged("LogContextId", raisePropertyChanged, updateState);
					}
					break;
			}
		}

		/// <summary>
		/// Creates a copy of the specified value without inlcuding data row context.
		/// </summary>
		/// <param name="value">An entity that is to be copied.</param>
		public TEntity Copy(ILogContext value)
		{
			// Passes null settings, so the internal overload uses a default CopySettings.
			return this.Copy(value, null, String.Empty);
		}

		/// <summary>
		/// Creates a copy of the specified value.
		/// </summary>
		/// <param name="value">An entity that is to be copied.</param>
		/// <param name="copySettings">A Zendenia.Data.CopySettings that specifies copy settings to be used.</param>
		public TEntity Copy(ILogContext value, CopySettings copySettings)
		{
			return this.Copy(value, copySettings, String.Empty);
		}
		internal TEntity Copy(ILogContext value, CopySettings copySettings, string parent)
		{
			if (copySettings == null) copySettings = new CopySettings();

			// Returns default, which is null for reference entities, when the source does not pass
			// the settings' row filter.
			if (!DataRowContextManager.IsValid(value, copySettings.RowFilter)) return default(TEntity);
			// The factory result goes through object so the generic cast compiles. If
			// ResourceManager creates a type other than TEntity, the cast throws.
			var o = (TEntity)(object)this.EntityFacadeManager.ResourceManager.CreateLogContext(null);
			if (o == null) return default(TEntity);

			this.Import(o, value, copySettings, parent);
			return o;
		}

		/// <summary>
		/// Creates a copy of the specified value without inlcuding data row context.
		/// </summary>
		/// <param name="value">A collection of entities that are to be copied.</param>
		public TList Copy(IEnumerable<ILogContext> value)
		{
			return this.Copy(value, null, String.Empty);
		}

		/// <summary>
		/// Creates a copy of the specified value.
		/// </summary>
		/// <param name="value">A collection of entities that are to be copied.</param>
		/// <param name="copySettings">Copy settings to be used.</param>
		public TList Copy(IEnumerable<ILogContext> value, CopySettings copySettings)
		{
			return this.Copy(value, copySettings, String.Empty);
		}
		internal TList Copy(IEnumerable<ILogContext> value, CopySettings copySettings, string parent)
		{
			TList o;
			// The list is created before importing. A null or empty source, or a MergeOption of
			// None, therefore returns the new list with no items.
			o = (TList)(object)this.EntityFacadeManager.ResourceManager.CreateLogContextCollection();
			this.Import(o, value, copySettings, parent);
			return o;
		}

		/// <summary>
		/// Gets a key for caching.
		/// </summary>
		public string GetKey(ILogContext item)
		{
			if (item == null) return null;

			// A new item has no usable id, so it gets "New:" followed by a GUID, stored on the
			// item. Later calls return the stored key, which keeps the item matchable across
			// copies and merges.
			if (item.DataRowStateIsNew)
			{
				if (String.IsNullOrWhiteSpace(item.DataRowContextKey))
					item.DataRowContextKey = "New:" + Guid.NewGuid().ToString();
				return item.DataRowContextKey;
			}
			else
			{
				// A saved item is keyed by its id, so id 42 gives "42". The stored temporary key
				// is cleared as a side effect, and the Merge path does this to every destination
				// item.
				item.DataRowContextKey = null;
				return item.LogContextId.ToString();
			}
		}

		/// <summary>
		/// Gets a key for caching.
		/// </summary>
		public string GetKey(int logContextId)
		{
			// The invariant culture keeps the key text independent of the thread's culture.
			return logContextId.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Copies the state of the source entity to the destination entity.
		/// </summary>
		/// <param name="destination">An entity where state is to be copied.</param>
		/// <param name="source">An entity where state is to be copied from.</param>
		public void Import(TEntity destination, ILogContext source)
		{
			this.Import(destination, source, null, String.Empty);
		}

		/// <summary>
		/// Copies the state of the source entity to the destination entity.
		/// </summary>
		/// <param name="destination">An entity where state is to be copied.</param>
		/// <param name="source">An entity where state is to be copied from.</param>
		/// <param name="copySettings">Copy settings to be used.</param>
		public void Import(TEntity destination, ILogContext source, CopySettings copySettings)
		{
			this.Import(destination, source, copySettings, String.Empty);
		}

		internal void Import(TEntity destination, ILogContext source, CopySettings copySettings, string parent)
		{
			if (destination == null) return;
			if (source == null) return;
			if (copySettings == null) copySettings = new CopySettings();

			// FieldCopyOption is a flag set. PrimaryKeys copies LogContextId and NonPrimaryKeys
			// copies the other three fields; with neither flag, only the row context handling
			// below applies.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.PrimaryKeys) != FieldCopyOptions.None)
			{
				destination.LogContextId = source.LogContextId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.NonPrimaryKeys) != FieldCopyOptions.None)
			{
				destination.Category = source.Category;
				destination.Content = source.Content;
				destination.EventTypeId = source.EventTypeId;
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
			}

			// With IncludeDataRowContext, a new source first gets its generated key through
			// GetKey, before its context is handed to the destination. Otherwise a non-null
			// DataRowState is applied without a source context; a null state leaves the
			// destination's context alone.
			if (copySettings.IncludeDataRowContext)
			{
				if (source.DataRowStateIsNew)
					this.GetKey(source);
				destination.SetDataRowContext(source, copySettings.DataRowState);
			}
			else if (copySettings.DataRowState != null)
				destination.SetDataRowContext(null, copySettings.DataRowState);
		}

		/// <summary>
		/// Copies the state of the source entities to the destination entities.
		/// </summary>
		/// <param name="destination">An entity where state is to be copied.</param>
		/// <param name="source">An entity where state is to be copied from.</param>
		public void Import(TList destination, IEnumerable<ILogContext> source)
		{
			this.Import(destination, source, null, String.Empty);
		}

		/// <summary>
		/// Copies the state of the source entities to the destination entities.
		/// </summary>
		/// <param name="destination">An entity where state is to be copied.</param>
		/// <param name="source">An entity where state is to be copied from.</param>
		/// <param name="copySettings">Copy settings to be used.</param>
		public void Import(TList destination, IEnumerable<ILogContext> source, CopySettings copySettings)
		{
			this.Import(destination, source, copySettings, String.Empty);
		}

		/// <summary>
		/// Copies the state of the source entities to the destination entities.
		/// </summary>
		/// <param name="destination">An entity where state is to be copied.</param>
		/// <param name="source">An entity where state is to be copied from.</param>
		/// <param name="copySettings">Copy settings to be used.</param>
		public void Import(TList destination, FetchListResponse<ILogContext> source, CopySettings copySettings)
		{
			// A null response is ignored. The items are imported first, then TotalRowCount is set
			// only when the response has a value and the destination implements ITotalRowCount.
			if (source == null) return;

			this.Import(destination, source.Items, copySettings, String.Empty);
			if (source.TotalRowCount != null)
			{
				var o = destination as ITotalRowCount;
				if (o != null)
					o.TotalRowCount = source.TotalRowCount.Value;
			}
		}

		internal void Import(TList destination, IEnumerable<ILogContext> source, CopySettings copySettings, string parent)
		{
			if (destination == null) return;
			if (source == null) return;
			// An empty source returns here, before the total row count at the end is copied.
			if (!((IEnumerable<ILogContext>)source).Any()) return;
			// Null settings mean defaults, but settings passed with MergeOption None make the call
			// do nothing.
			if (copySettings == null)
				copySettings = new CopySettings();
			else if (copySettings.MergeOption == MergeOption.None)
				return;

			// The settings manager is built from the destination, with null when the destination
			// does not implement the provider interface. It is disposed when the block ends, even
			// on an exception.
			using (var eventManager = new Zendenia.Business.BusinessCollectionSettingsManager(destination as Zendenia.Business.IBusinessCollectionSettingsProvider))
			{
				switch (copySettings.MergeOption)
				{
					case MergeOption.Merge:
						{
							// Merge only updates destination items that already exist. For
							// example, with destination ids 1 and 2 and source ids 2 and 3, item 2
							// takes source 2's fields, 3 is dropped and 1 is untouched.
							// Destination items must be TEntity for the cast below.
							var items_ = destination.ToDictionary(new Func<ILogContext, string>(this.GetKey), true);
							ILogContext other;
							string key;
							foreach (var item in source)
							{
								other = item;
								key = this.GetKey(other);
								if (items_.ContainsKey(key))
								{
									var item_ = items_[key];
									this.Import((TEntity)item_, other, copySettings, parent);
								}
							}
						}
						break;
					default:
						{
							ILogContext other, newItems_;
							foreach (var item in source)
							{
								other = item;
								// Every other merge option appends copies. Copy returns null for
								// items rejected by the row filter, and those are skipped.
								newItems_ = this.Copy(other, copySettings, parent);
								if (newItems_ != null)
								{
									// The copy takes the source's key, so a new source item and
									// its copy share the same "New:" key.
									if (copySettings.IncludeDataRowContext)
										newItems_.DataRowContextKey = this.GetKey(other);
									this.EntityFacadeManager.ResourceManager.Add(destination, newItems_);
								}
							}

							// When the filter includes deleted rows and both lists implement
							// IListContextProvider, the source's pending deletion keys are added
							// to the destination's existing ones.
							if ((copySettings.RowFilter & DataRowFilters.Deleted) == DataRowFilters.Deleted)
							{
								IListContextProvider deletedItemsSource;
								deletedItemsSource = source as IListContextProvider;
								if (deletedItemsSource != null)
								{
									IListContextProvider deletedItems;
									deletedItems = destination as IListContextProvider;
									if (deletedItems != null)
										foreach (var key in deletedItemsSource.DeletedItemKeys)
											deletedItems.DeletedItemKeys.Add(key);
								}
							}
						}
						break;
				}
			}

			// The total row count follows the source whenever both sides implement ITotalRowCount,
			// whatever the merge option.
			var source_ = source as ITotalRowCount;
			if (source_ != null)
			{
				var destination_ = destination as ITotalRowCount;
				if (destination_ != null)
					destination_.TotalRowCount = source_.TotalRowCount;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the one or more instances of this class has been marked as busy, which means they are performing an operation.
		/// </summary>
		/// <param name="value">An instance of the class.</param>
		public bool IsBusy(ILogContext value)
		{
			if (value == null) return false;

			// Only the item's own busy flag counts; an item that does not implement
			// IBusyParentProvider is never busy.
			var parentProvider = value as IBusyParentProvider;
			if (parentProvider != null && parentProvider.IsSelfBusy)
				return true;
			return false;
		}

		/// <summary>
		/// Gets a value indicating whether one or more instances of this class is marked as busy, which means they are performing an operation.
		/// </summary>
		/// <param name="value">A collection of class instances.</param>
		public bool IsBusy(IEnumerable<ILogContext> value)
		{
			if (value == null) return false;

			foreach (ILogContext x in value)
			{
				if (this.IsBusy(x)) return true;
			}

			return false;
		}

		/// <summary>
		/// Gets a value indicating whether the one or more instances of this class contains changes that haven't been saved.
		/// </summary>
		/// <param name="value">An instance of the class.</param>
		public bool IsDirty(ILogContext value)
		{
			if (value == null) return false;

			if (value.DataRowStateIsSelfDirty)
				return true;
			return false;
		}

		/// <summary>
		/// Gets a value indicating whether one or more instances of this class contains changes that have not been saved.
		/// </summary>
		/// <param name="value">A collection of class instances.</param>
		public bool IsDirty(IEnumerable<ILogContext> value)
		{
			if (value == null) return false;

			IListContextProvider listManager;
			listManager = value as IListContextProvider;
			// A list with pending deletion keys is dirty even when every remaining item is clean.
			if (listManager != null && listManager.DeletedItemKeys.Any())
				return true;

			foreach (ILogContext x in value)
			{
				if (this.IsDirty(x)) return true;
			}

			return false;
		}

		/// <summary>
		/// Performs a validation check on all fields belonging to this instance.
		/// </summary>
		/// <param name="value">An entity that is to be validated.</param>
		public BrokenRuleCollection Validate(ILogContext value)
		{
			return Validate(value, null);
		}

		/// <summary>
		/// Performs a validation check on all fields belonging to this instance.
		/// </summary>
		/// <param name="value">An entity that is to be validated.</param>
		/// <param name="settings">Validation settings to be used.</param>
		public BrokenRuleCollection Validate(ILogContext value, ValidationSettings settings)
		{
			var o = new BrokenRuleCollection();

			if (value == null) return o;

			if (settings == null) settings = new ValidationSettings();
			// Normalizes Category, Content and LogContextId in place through ValidationManager, so
			// validating changes the entity; EventTypeId is not touched.
			if (settings.ValidateProperties)
			{
				value.Category = ValidationManager.GetValidString(value.Category, false);
				value.Content = ValidationManager.GetValidString(value.Content, false);
				value.LogContextId = ValidationManager.GetValidInt32(value.LogContextId);
			}

			return o;
		}

		/// <summary>
		/// Performs a validation check on all fields belonging to this instance.
		/// </summary>
		/// <param name="value">A collection of entities that is to be validated.</param>
		public BrokenRuleCollection Validate(IEnumerable<ILogContext> value)
		{
			return Validate(value, null);
		}

		/// <summary>
		/// Performs a validation check on all fields belonging to this instance.
		/// </summary>
		/// <param name="value">A collection of entities that is to be validated.</param>
		/// <param name="settings">Validation settings to be used.</param>
		public BrokenRuleCollection Validate(IEnumerable<ILogContext> value, ValidationSettings settings)
		{
			var o = new BrokenRuleCollection();

			if (value == null) return o;

			BrokenRuleCollection o_;
			foreach (ILogContext x in value)
			{
				o_ = this.Validate(x, settings);
				// Each item's broken rules are merged into one result collection.
				o.Import(o_);
			}

			return o;
		}

		/// <summary>
		/// Initializes the specified instance's fields to its default values.
		/// </summary>
		/// <param name="value">An instance of the class.</param>
		public void InitializeDefaultValues(ILogContext value)
		{
			if (value == null) return;

			// Strings become empty rather than null, and EventTypeId and LogContextId become null.
			value.Category = String.Empty;
			value.Content = String.Empty;
			value.EventTypeId = null;
			value.LogContextId = null;
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Supplies the ResourceManager that creates new entities and lists and adds items to
		/// lists.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager{get; set;}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the LogContextManager class.
		/// </summary>
		public LogContextManager(IEntityFacadeManager entityFacadeManager)
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
