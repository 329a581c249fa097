/*
 * Manages change tracking, field loading, copying and merging, busy and dirty checks, validation
 * and default values for user configuration entities and lists of them. Each operation cascades
 * into the entity's ServerConnections children through the server connection manager, which it
 * reaches via the facade's GenericEntityFacade. List overloads loop over the items and call the
 * single-item overloads. Public Copy and Import overloads pass into internal ones that take a
 * parent string, and that string stops recursion when the call comes back from the server
 * connection side. Copy asks the resource manager for an empty entity or collection and lets
 * Import fill it. In merge mode, items are matched by the string that GetKey returns, and the only
 * state held is the facade passed to the constructor.
 */
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Zendenia.LogManager.Data.ConfigModel.EntityManagers
{
	/// <summary>
	/// Provides methods that simplifies the manipulation of instances of the <see cref="IUserConfiguration"/> and <see cref="IEnumerable&lt;IUserConfiguration&gt;"/>  interfaces.
	/// </summary>
	/// <typeparam name="TEntity">The entity model type.</typeparam>
	/// <typeparam name="TList">The entity list model type.</typeparam>
	public class UserConfigurationManager<TEntity, TList> where TEntity : IUserConfiguration where TList : IEnumerable<IUserConfiguration>
	{
		#region Public Methods

		/// <summary>
		/// Accepts changes made to a <see cref="IUserConfiguration"/> item and all of its parents and children.
		/// Use this method after successful database operations to update the DataRowState and DataRowContext information.
		/// </summary>
		/// <param name="value">The entity instance.</param>
		public void AcceptChanges(IUserConfiguration value)
		{
			// A null item is ignored, so callers can pass optional entities without checking them
			// first.
			if (value == null)
				return;
			// A deleted row keeps the Deleted state with its context cleared, and its children are
			// not visited; only a dirty row is reset to Unchanged and then passes the acceptance
			// on to its server connections.
			if (value.DataRowStateIsDeleted)
				value.SetDataRowContext(null, DataRowState.Deleted);
			else if (value.DataRowStateIsDirty)
			{
				value.SetDataRowContext(null, DataRowState.Unchanged);
				if (value.ServerConnections != null)
					EntityFacadeManager.GenericEntityFacade.ServerConnectionManager.AcceptChanges(value.ServerConnections);
			}
		}
		/// <summary>
		/// Accepts changes made to a <see cref="IEnumerable&lt;IUserConfiguration&gt;"/> list of  items and all of its parents and children.
		/// Use this method after successful database operations to update the DataRowState and DataRowContext information.
		/// </summary>
		/// <param name="value">A <see cref="IEnumerable&lt;IUserConfiguration&gt;"/> list of  items.</param>
		public void AcceptChanges(IEnumerable<IUserConfiguration> value)
		{
			if (value == null)
				return;
			// Deleted keys are cleared before the items are accepted, so afterwards IsDirty on
			// this list no longer returns true merely because items were removed from it.
			if (value is Zendenia.Data.IListContextProvider listContextProvider)
				listContextProvider.DeletedItemKeys.Clear();
			foreach (var item in value)
				this.AcceptChanges(item);
		}
		/// <summary>
		/// Loads a new field value into an instance or a list of <see cref="IUserConfiguration"/> items. The method can be used to update persistence field values or actual business field values.
		/// </summary>
		/// <param name="items">The list where the item(s) should be loaded.</param>
		/// <param name="fieldName">The case insensitive name of the field that should be updated.</param>
		/// <param name="value">The new field value.</param>
		/// <param name="cascade">If true, child fields are also updated.</param>
		/// <param name="raisePropertyChanged">If true, the PropertyChanged event is raised for business fields.</param>
		/// <param name="updateState">If true, IsDirty state and DataRow state are updated.</param>
		/// <remarks>The fieldName parameter can consist of a class name followed by a field name, separated by a dot . Example: "UserConfiguration.Name"</remarks>
		public void LoadInstanceField(IEnumerable<IUserConfiguration> items, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (items == null)
				return;
			// Each item goes through the string-named overload, so an unknown field name is
			// skipped for every item rather than failing.
			foreach (var item in items)
				this.LoadInstanceField(item, fieldName, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Loads a new field value into an instance or a list of <see cref="IUserConfiguration"/> items. The method can be used to update persistence field values or actual business field values.
		/// </summary>
		/// <param name="item">The instance where the item should be loaded.</param>
		/// <param name="fieldId">The field id that should be updated.</param>
		/// <param name="value">The new field value.</param>
		/// <param name="cascade">If true, child fields are also updated.</param>
		/// <param name="raisePropertyChanged">If true, the PropertyChanged event is raised for business fields.</param>
		/// <param name="updateState">If true, IsDirty state and DataRow state are updated.</param>
		public void LoadInstanceField(IUserConfiguration item, LogManager.Data.Fields.UserConfigurationField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// The enum member's name is used as the field name, so it must match one of the
			// upper-cased case labels in the string overload once upper-cased.
			this.LoadInstanceField(item, fieldId.ToString(), value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Loads a new field value into an instance or a list of <see cref="IUserConfiguration"/> items. The method can be used to update persistence field values or actual business field values.
		/// </summary>
		/// <param name="item">The instance where the item should be loaded.</param>
		/// <param name="fieldName">The case insensitive name of the field that should be updated.</param>
		/// <param name="value">The new field value.</param>
		/// <param name="cascade">If true, child fields are also updated.</param>
		/// <param name="raisePropertyChanged">If true, the PropertyChanged event is raised for business fields.</param>
		/// <param name="updateState">If true, IsDirty state and DataRow state are updated.</param>
		/// <remarks>The fieldName parameter can consist of a class name followed by a field name, separated by a dot . Example: "UserConfiguration.Name"</remarks>
		public void LoadInstanceField(IUserConfiguration item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null)
				return;
			if (fieldName == null)
				return;
			// Upper-casing with the invariant culture makes the match case insensitive whatever
			// the thread's culture; a name that matches no case leaves the item unchanged.
			switch (fieldName.ToUpperInvariant())
			{
				case "NAME":
					// The raw input goes through GetValidString before the cast, so the stored
					// Name is whatever that call returns, not necessarily the value passed in.
					value = ValidationManager.GetValidString(value, false);
					item.Name = (string)value;
					// updateState reaches the entity only through this notification, so when
					// raisePropertyChanged is false it has no effect in this method; items that do
					// not implement IOnPropertyChanged get no notification either.
					if (raisePropertyChanged)
						(item as IOnPropertyChanged)?.OnPropertyChanged("Name", raisePropertyChanged, updateState);
					break;
				case "SHOWNEWSATSTARTUP":
					// Returning on null avoids unboxing null into a non-nullable bool, which would
					// throw; a value boxed as any type other than bool still throws
					// InvalidCastException at the cast.
					if (value == null)
						return;
					item.ShowNewsAtStartup = (bool)value;
					if (raisePropertyChanged)
						(item as IOnPropertyChanged)?.OnPropertyChanged("ShowNewsAtStartup", raisePropertyChanged, updateState);
					break;
				case "STARTPAGEID":
					// As with the flag above, a null leaves StartPageId unchanged, and the cast
					// needs a boxed PageType value.
					if (value == null)
						return;
					item.StartPageId = (PageType)value;
					if (raisePropertyChanged)
						(item as IOnPropertyChanged)?.OnPropertyChanged("StartPageId", raisePropertyChanged, updateState);
					break;
				case "USERCONFIGURATIONID":
					// The value is normalised to an int or null before the cast to int?, so the
					// cast does not depend on the boxed type of the input.
					value = ValidationManager.GetValidInt32(value, null);
					item.UserConfigurationId = (int?)value;
					if (raisePropertyChanged)
						(item as IOnPropertyChanged)?.OnPropertyChanged("UserConfigurationId", raisePropertyChanged, updateState);
					// With cascade, the new id is written into every child connection's
					// UserConfigurationId so the children keep pointing at their parent; setting
					// id 7, for example, rewrites each connection's UserConfigurationId to 7.
					if (cascade)
					{
						if (item.ServerConnections != null)
						{
							EntityFacadeManager.GenericEntityFacade.ServerConnectionManager.LoadInstanceField(item.ServerConnections, "UserConfigurationId", value, cascade, raisePropertyChanged, updateState);
						}
					}
					break;
				case "SERVERCONNECTIONS":
					// The as-cast turns a value of any other type into null instead of throwing,
					// which clears the children.
					item.ServerConnections = value as IEnumerable<IServerConnection>;
					if (raisePropertyChanged)
						(item as IOnPropertyChanged)?.OnPropertyChanged("ServerConnections", raisePropertyChanged, updateState);
					if (cascade)
					{
						if (item.ServerConnections != null)
						{
							// Here the value is the new list itself, so the cascade writes the
							// parent's current UserConfigurationId into the children rather than
							// passing value along.
							EntityFacadeManager.GenericEntityFacade.ServerConnectionManager.LoadInstanceField(item.ServerConnections, "UserConfigurationId", item.UserConfigurationId, cascade, raisePropertyChanged, updateState);
						}
					}
					break;
			}
		}
		/// <summary>
		/// Initializes an instance of the <see cref="TEntity"/> type and copies all field values from the supplied <see cref="IUserConfiguration"/> item.
		/// </summary>
		/// <param name="value">The field values that should be copied to the new instance.</param>
		/// <returns>An instance of the <see cref="TEntity"/> type.</returns>
		public TEntity Copy(IUserConfiguration value)
		{
			return this.Copy(value, null, string.Empty);
		}
		/// <summary>
		/// Initializes an instance of the <see cref="TEntity"/> type and copies all field values from the supplied <see cref="IUserConfiguration"/> item.
		/// </summary>
		/// <param name="value">The field values that should be copied to the new instance.</param>
		/// <param name="copySettings">An instance of the <see cref="CopySettings"/> class, specifiying how settings are merged.</param>
		/// <returns>An instance of the <see cref="TEntity"/> type.</returns>
		public TEntity Copy(IUserConfiguration value, CopySettings copySettings)
		{
			return this.Copy(value, copySettings, string.Empty);
		}
		/// <summary>
		/// Null settings are replaced by a new CopySettings, so its defaults apply. The method
		/// returns default when the source fails the row filter or the resource manager returns
		/// nothing, and the parent string is handed on to Import to limit recursion.
		/// </summary>
		internal TEntity Copy(IUserConfiguration value, CopySettings copySettings, string parent)
		{
			if (copySettings == null)
				copySettings = new CopySettings();
			if (!DataRowContextManager.IsValid(value, copySettings.RowFilter))
				return default(TEntity);
			// The resource manager's result is cast to TEntity, so it must create an object of
			// that type or the cast throws.
			var result = (TEntity)EntityFacadeManager.ResourceManager.CreateUserConfiguration(null);
			if (result == null)
				return default(TEntity);
			this.Import(result, value, copySettings, parent);
			return result;
		}
		/// <summary>
		/// Initializes an instance of the <see cref="TList"/> type and copies all field values from the supplied <see cref="IEnumerable&lt;IUserConfiguration&gt;"/> list of items.
		/// </summary>
		/// <param name="value">The field values that should be copied to the new instance.</param>
		/// <returns>An instance of the <see cref="TList"/> type.</returns>
		public TList Copy(IEnumerable<IUserConfiguration> value)
		{
			return this.Copy(value, null, string.Empty);
		}
		/// <summary>
		/// Initializes an instance of the <see cref="TList"/> type and copies all field values from the supplied <see cref="IEnumerable&lt;IUserConfiguration&gt;"/> list of items.
		/// </summary>
		/// <param name="value">The field values that should be copied to the new instance.</param>
		/// <param name="copySettings">An instance of the <see cref="CopySettings"/> class, specifiying how settings are merged.</param>
		/// <returns>An instance of the <see cref="TList"/> type.</returns>
		public TList Copy(IEnumerable<IUserConfiguration> value, CopySettings copySettings)
		{
			return this.Copy(value, copySettings, string.Empty);
		}
		internal TList Copy(IEnumerable<IUserConfiguration> value, CopySettings copySettings, string parent)
		{
			// No row filter is checked for the list itself; filtering happens per item when Import
			// calls the single-item Copy.
			var result = (TList)EntityFacadeManager.ResourceManager.CreateUserConfigurationCollection();
			this.Import(result, value, copySettings, parent);
			return result;
		}
		/// <summary>
		/// Gets a unique string based identifier that identifies the supplied value.
		/// </summary>
		/// <param name="item">The instance to return a unique key for.</param>
		/// <returns>A transient database key if the value is new, else a unique string indentifying the instance in the the database.</returns>
		public string GetKey(IUserConfiguration item)
		{
			// A null item has no key, so callers building dictionaries must not pass null items.
			if (item == null)
				return null;
			// A new row gets a transient key made of a New: prefix and a random GUID, stored on
			// the item so repeated calls return the same string: the first call assigns it and
			// later calls return it unchanged until the row stops being new.
			if (item.DataRowStateIsNew)
			{
				if (string.IsNullOrWhiteSpace(item.DataRowContextKey))
					item.DataRowContextKey = "New:" + System.Guid.NewGuid().ToString();		
				return item.DataRowContextKey;
			}
			// Once the row is no longer new, its transient key is discarded and the id string is
			// used, so a saved row no longer matches the New: key it had before.
			item.DataRowContextKey = null;
			// A null UserConfigurationId gives an empty string, as Nullable<int>.ToString does for
			// a missing value.
			return item.UserConfigurationId.ToString();
		}
		/// <summary>
		/// Gets a unique string based identifier that identifies the supplied value.
		/// </summary>
		/// <param name="userConfigurationId">The UserConfigurationId to return a unique key for.</param>
		/// <returns>A unique string indentifying the instance in the the database.</returns>
		public string GetKey(int userConfigurationId)
		{
			// The invariant culture keeps the key independent of the current thread culture.
			return userConfigurationId.ToString(CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Copies all non-null field values from the source instance to the destination instance. The source instance is not modified by the method.
		/// </summary>
		/// <param name="destination">An instance of the <see cref="TEntity"/> type where the values should be copied to.</param>
		/// <param name="source">An instance of the <see cref="IUserConfiguration"/> interface to copy field values from.</param>
		public void Import(TEntity destination, IUserConfiguration source)
		{
			this.Import(destination, source, null, string.Empty);
		}
		/// <summary>
		/// Copies field values from the source instance to the destination instance. The source instance is not modified by the method.
		/// </summary>
		/// <param name="destination">An instance of the <see cref="TEntity"/> type where the values should be copied to.</param>
		/// <param name="source">An instance of the <see cref="IUserConfiguration"/> interface to copy field values from.</param>
		/// <param name="copySettings">An instance of the <see cref="CopySettings"/> class, specifiying how settings are merged.</param>
		public void Import(TEntity destination, IUserConfiguration source, CopySettings copySettings)
		{
			this.Import(destination, source, copySettings, string.Empty);
		}
		internal void Import(TEntity destination, IUserConfiguration source, CopySettings copySettings, string parent)
		{
			// Null destination or source leaves everything unchanged, and null settings fall back
			// to a new CopySettings.
			if (destination == null)
				return;
			if (source == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// FieldCopyOption is tested as flags: PrimaryKeys copies only the id, NonPrimaryKeys
			// copies Name, ShowNewsAtStartup and StartPageId, and both together copy all four
			// values, null ones included.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.PrimaryKeys) != FieldCopyOptions.None)
			{
				destination.UserConfigurationId = source.UserConfigurationId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.NonPrimaryKeys) != FieldCopyOptions.None)
			{
				destination.Name = source.Name;
				destination.ShowNewsAtStartup = source.ShowNewsAtStartup;
				destination.StartPageId = source.StartPageId;
			}
			// Any ChildrenOption other than None overwrites children. Existing destination
			// connections receive an Import; otherwise the source connections are copied into a
			// new list. Passing UserConfiguration as the parent lets the server connection manager
			// avoid recursing back here, and the ServerConnection check does the same in this
			// direction.
			switch (copySettings.ChildrenOption)
			{
				case MergeOption.None:
					break;
				default: // MergeOption.Overwrite
					if (parent != "ServerConnection")
					{
						if (destination.ServerConnections != null)
							EntityFacadeManager.GenericEntityFacade.ServerConnectionManager.Import(destination.ServerConnections, source.ServerConnections, copySettings, "UserConfiguration");
						else if (source.ServerConnections != null)
							destination.ServerConnections = EntityFacadeManager.GenericEntityFacade.ServerConnectionManager.Copy(source.ServerConnections, copySettings, "UserConfiguration");
					}
					break;
			}
			switch (copySettings.ParentOption)
			{
				case MergeOption.None:
					break;
			}
			// When context is included, GetKey is called on a new source only for its side effect
			// of assigning a transient key, so the context copied to the destination carries that
			// key. Without context, a DataRowState in the settings still resets the destination's
			// state with no source context.
			if (copySettings.IncludeDataRowContext)
			{
				if (source.DataRowStateIsNew)
					this.GetKey(source);
				destination.SetDataRowContext(source, copySettings.DataRowState);
			}
			else if (copySettings.DataRowState.HasValue)
				destination.SetDataRowContext(null, copySettings.DataRowState);
		}
		/// <summary>
		/// Adds items from the source collection to the destination collection.
		/// </summary>
		/// <param name="destination">An instance of the <see cref="TList"/> type where the values should be copied to.</param>
		/// <param name="source">An instance of the <see cref="IEnumerable&lt;IUserConfiguration&gt;"/> interface to copy field values from.</param>
		public void Import(TList destination, IEnumerable<IUserConfiguration> source)
		{
			this.Import(destination, source, null, string.Empty);
		}
		/// <summary>
		/// Adds items from the source collection to the destination collection.
		/// </summary>
		/// <param name="destination">An instance of the <see cref="TList"/> type where the values should be copied to.</param>
		/// <param name="source">An instance of the <see cref="IEnumerable&lt;IUserConfiguration&gt;"/> interface to copy field values from.</param>
		/// <param name="copySettings">An instance of the <see cref="CopySettings"/> class, specifiying how settings are merged.</param>
		public void Import(TList destination, IEnumerable<IUserConfiguration> source, CopySettings copySettings)
		{
			this.Import(destination, source, copySettings, string.Empty);
		}
		/// <summary>
		/// Copies the result of the supplied service operation response to the destination collection. The source collection is not modified by the method.
		/// </summary>
		/// <param name="destination">An instance of the <see cref="TList"/> type where the values should be copied to.</param>
		/// <param name="source">An instance of the <see cref="FetchListResponse<IUserConfiguration>"/> interface to copy field values from.</param>
		/// <param name="copySettings">An instance of the <see cref="CopySettings"/> class, specifiying how settings are merged.</param>
		public void Import(TList destination, FetchListResponse<IUserConfiguration> source, CopySettings copySettings)
		{
			// A null response changes nothing; otherwise its items are imported and its total row
			// count is copied only if the response has one and the destination implements
			// ITotalRowCount.
			if (source == null)
				return;
			this.Import(destination, source.Items, copySettings, string.Empty);
			if (source.TotalRowCount.HasValue)
			{
				if (destination is Zendenia.Data.ITotalRowCount totalRowCount)
					totalRowCount.TotalRowCount = source.TotalRowCount.Value;
			}
		}
		/// <summary>
		/// Adds or merges items from the source collection to the destination collection.
		/// </summary>
		/// <param name="destination">An instance of the <see cref="TList"/> type where the values should be copied to.</param>
		/// <param name="source">An instance of the <see cref="IEnumerable&lt;IUserConfiguration&gt;"/> interface to copy field values from.</param>
		/// <param name="copySettings">An instance of the <see cref="CopySettings"/> class, specifiying how settings are merged.</param>
		/// <param name="parent">A string indicating where to stop recursive copying.</param>
		internal void Import(TList destination, IEnumerable<IUserConfiguration> source, CopySettings copySettings, string parent)
		{
			// Null destination, null source or an empty source leaves the destination unchanged.
			// Null settings get defaults, but supplied settings with MergeOption.None make the
			// call do nothing.
			if (destination == null)
				return;
			if (source == null)
				return;
			if (!source.Any())
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			else if (copySettings.MergeOption == MergeOption.None)
				return;
			// All additions happen inside the scope of a BusinessCollectionSettingsManager built
			// from the destination with BusinessCollectionEvents.None, which is disposed before
			// the total row count is copied.
			using (var eventManager = new Zendenia.Business.BusinessCollectionSettingsManager(destination as Zendenia.Business.IBusinessCollectionSettingsProvider, Zendenia.Business.BusinessCollectionEvents.None))
			{
				switch (copySettings.MergeOption)
				{
					case MergeOption.Merge:
						{
							// Building the dictionary calls GetKey on every destination item,
							// which assigns transient keys to new items and clears them on saved
							// ones. Saved items are keyed by their id string, so a new source item
							// only matches a destination item carrying the same New: key.
							var dictionary = destination.ToDictionary(GetKey, true);
							foreach (var item in source)
							{
								var key = GetKey(item);
								if (dictionary.ContainsKey(key))
								{
									// A matching destination item is updated in place through the
									// single-item Import, keeping its identity in the list.
									var target = (TEntity)dictionary[key];
									Import(target, item, copySettings, parent);
								}
								else
								{
									// Unmatched source items are copied, and Copy returns null for
									// items rejected by the row filter, which are then skipped.
									var target = Copy(item, copySettings, parent) as IUserConfiguration;
									if (target != null)
									{
										// The copy carries the source's key, so a later merge from
										// the same source finds it instead of adding it again.
										if (copySettings.IncludeDataRowContext)
											target.DataRowContextKey = GetKey(item);
										EntityFacadeManager.ResourceManager.Add(destination, target);
									}
								}
							}
						}
						break;
					// Overwrite appends a copy of every source item without matching, and existing
					// destination items are kept.
					default: // MergeOption.Overwrite
						foreach (var item in source)
						{
							var target = Copy(item, copySettings, parent) as IUserConfiguration;
							if (target != null)
							{
								if (copySettings.IncludeDataRowContext)
									target.DataRowContextKey = GetKey(item);
								EntityFacadeManager.ResourceManager.Add(destination, target);
							}
						}
						// Only when the row filter includes Deleted, and only if both lists
						// implement IListContextProvider, are the source's deleted keys added to
						// the destination's; merge mode never carries them.
						if ((copySettings.RowFilter & DataRowFilters.Deleted) == DataRowFilters.Deleted)
						{
							if (source is Zendenia.Data.IListContextProvider sourceListContextProvider && destination is Zendenia.Data.IListContextProvider destinationListContextProvider)
							{
								foreach (var key in sourceListContextProvider.DeletedItemKeys)
									destinationListContextProvider.DeletedItemKeys.Add(key);
							}
						}
						break;
				}
			}
			// A source list that reports a total row count passes it on to a destination that can
			// hold one, after all items have been added.
			if (source is Zendenia.Data.ITotalRowCount sourceTotalRowCount)
			{
				if (destination is Zendenia.Data.ITotalRowCount totalRowCount)
					totalRowCount.TotalRowCount = sourceTotalRowCount.TotalRowCount;
			}
		}
		/// <summary>
		/// Gets a value indicating if a process is busy, that is operating on the supplied instance or list of instances.
		/// </summary>
		/// <param name="value">The instance to analyze.</param>
		/// <returns>Return value: If there is a pending async method call, or a validation task is executing, then returns true. Else, returns false.</returns>
		public bool IsBusy(IUserConfiguration value)
		{
			if (value == null)
				return false;
			// The item's own busy flag is checked first and its server connections second; the
			// first hit returns true without checking further.
			if (value is Zendenia.Data.IBusyParentProvider busyParentProvider && busyParentProvider.IsSelfBusy)
				return true;
			if (value.ServerConnections != null && EntityFacadeManager.GenericEntityFacade.ServerConnectionManager.IsBusy(value.ServerConnections))
				return true;
			return false;
		}
		/// <summary>
		/// Gets a value indicating if a process is busy, that is operating on the supplied instance or list of instances.
		/// </summary>
		/// <param name="value">The instance to analyze.</param>
		/// <returns>Return value: If there is a pending async method call, or a validation task is executing, then returns true. Else, returns false.</returns>
		public bool IsBusy(IEnumerable<IUserConfiguration> value)
		{
			if (value == null)
				return false;
			foreach (var item in value)
			{
				// The first busy item ends the loop, so an empty or null list is never busy.
				if (this.IsBusy(item))
					return true;
			}
			return false;
		}
		/// <summary>
		/// Gets a value indicating if the state of the instance, or any of its parents or children, is dirty.
		/// </summary>
		/// <param name="value">The instance to analyze.</param>
		/// <returns>Return value: If the instance, or its parents or children, has pending updates, returns true. Else, returns false.</returns>
		public bool IsDirty(IUserConfiguration value)
		{
			if (value == null)
				return false;
			// The row's own dirty flag is checked before the children, and either one is enough to
			// return true.
			if (value.DataRowStateIsSelfDirty)
				return true;
			if (value.ServerConnections != null && EntityFacadeManager.GenericEntityFacade.ServerConnectionManager.IsDirty(value.ServerConnections))
				return true;
			return false;
		}
		/// <summary>
		/// Gets a value indicating if the state of the instance, or any of its parents or children, is dirty.
		/// </summary>
		/// <param name="value">The instance to analyze.</param>
		/// <returns>Return value: If the instance, or its parents or children, has pending updates, returns true. Else, returns false.</returns>
		public bool IsDirty(IEnumerable<IUserConfiguration> value)
		{
			if (value == null)
				return false;
			// A list with recorded deleted keys counts as dirty even when every remaining item is
			// clean.
			if (value is Zendenia.Data.IListContextProvider listContextProvider && listContextProvider.DeletedItemKeys.Any())
				return true;
			foreach (var item in value)
			{
				if (this.IsDirty(item))
					return true;
			}
			return false;
		}
		/// <summary>
		/// Validates all properties and parents and children for the supplied instance and returns all found broken rules in a <see cref="BrokenRuleCollection"/> instance.
		/// </summary>
		/// <param name="value">The instance to validate.</param>
		/// <returns>A <see cref="BrokenRuleCollection"/> instance holding all broken rules for the supplied instance.</returns>
		public BrokenRuleCollection Validate(IUserConfiguration value)
		{
			return this.Validate(value, null);
		}
		/// <summary>
		/// Validates all properties and parents and children for the supplied instance and returns all found broken rules in a <see cref="BrokenRuleCollection"/> instance.
		/// </summary>
		/// <param name="value">The instance to validate.</param>
		/// <param name="settings">The validation settings to use when performing the validation.</param>
		/// <returns>A <see cref="BrokenRuleCollection"/> instance holding all broken rules for the supplied instance.</returns>
		public BrokenRuleCollection Validate(IUserConfiguration value, ValidationSettings settings)
		{
			// The method never returns null: a null value yields an empty collection.
			var brokenRules = new BrokenRuleCollection();
			if (value == null)
				return brokenRules;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				// With ValidateProperties, the entity's own Name and UserConfigurationId are
				// rewritten through ValidationManager and add no broken rules, so only the
				// children contribute rules in this method.
				value.Name = ValidationManager.GetValidString(value.Name, false);
				value.UserConfigurationId = ValidationManager.GetValidInt32(value.UserConfigurationId, null);
			}
			if (settings.ValidateChildren)
			{
				if (value.ServerConnections != null)
					brokenRules.Import(EntityFacadeManager.GenericEntityFacade.ServerConnectionManager.Validate(value.ServerConnections, settings));
			}
			return brokenRules;
		}
		/// <summary>
		/// Validates all properties and parents and children for the supplied instance and returns all found broken rules in a <see cref="BrokenRuleCollection"/> instance.
		/// </summary>
		/// <param name="value">The instance to validate.</param>
		/// <returns>A <see cref="BrokenRuleCollection"/> instance holding all broken rules for the supplied instance.</returns>
		public BrokenRuleCollection Validate(IEnumerable<IUserConfiguration> value)
		{
			return this.Validate(value, null);
		}
		/// <summary>
		/// Validates all properties and parents and children for the supplied instance and returns all found broken rules in a <see cref="BrokenRuleCollection"/> instance.
		/// </summary>
		/// <param name="value">The instance to validate.</param>
		/// <param name="settings">The validation settings to use when performing the validation.</param>
		/// <returns>A <see cref="BrokenRuleCollection"/> instance holding all broken rules for the supplied instance.</returns>
		public BrokenRuleCollection Validate(IEnumerable<IUserConfiguration> value, ValidationSettings settings)
		{
			var brokenRules = new BrokenRuleCollection();
			if (value == null)
				return brokenRules;
			foreach (var item in value)
			{
				// Each item's rules are validated with the same settings and merged into one
				// collection; a null list gives an empty result.
				var childBrokenRules = Validate(item, settings);
				brokenRules.Import(childBrokenRules);
			}
			return brokenRules;
		}
		/// <summary>
		/// Initializes all fields in the supplied instance to their default values.
		/// </summary>
		/// <param name="value">The UserConfiguration instance to initialize to the default field values.</param>
		public void InitializeDefaultValues(IUserConfiguration value)
		{
			if (value == null)
				return;
			// The id is set to null, so afterwards GetKey treats the entity by its row state
			// rather than by a saved id.
			value.Name = string.Empty;
			value.ShowNewsAtStartup = false;
			value.StartPageId = PageType.LogScopes;
			value.UserConfigurationId = null;
		}

		#endregion
		#region Private Members

		/// <summary>
		/// Every resource manager and server connection manager call in this class goes through
		/// this facade.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UserConfigurationManager<TEntity, TList>"/> type.
		/// </summary>
		/// <param name="entityFacadeManager">The <see cref="IEntityFacadeManager"/> instance that provides context information.</param>
		public UserConfigurationManager(IEntityFacadeManager entityFacadeManager)
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
