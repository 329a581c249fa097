/*
 * Adds collection-level change tracking for data rows on top of per-item hooks that subclasses
 * implement. Each protected method walks a collection and hands every element to the matching
 * abstract hook. When the collection is an IListContextProvider, the method also handles its
 * DeletedItemKeys. ImportItems is the central path: it reconciles a destination with a source by
 * key, removing, updating and adding items, then carries TotalRowCount across.
 */
using Zendenia.Collections;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zendenia.Data
{
	public abstract class EntityManagerBase
	{
		#region Protected Abstract Members

		protected abstract void AcceptItemChanges(IDataRowContextProvider item, AcceptChangesSettings acceptChangesSettings);
		/// <summary>
		/// CopyItem may return null; ImportItems then adds nothing for that source item.
		/// </summary>
		protected abstract IDataRowContextProvider CopyItem(IDataRowContextProvider destination, CopySettings copySettings, string parent, string child);
		protected abstract void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child);
		protected abstract bool IsDirtyItem(IDataRowContextProvider item);
		protected abstract void InitializeItem(IDataRowContextProvider item, InitializeSettings settings);

		#endregion
		#region Protected Methods

		protected void AcceptItemsChanges(IEnumerable<IDataRowContextProvider> value, AcceptChangesSettings acceptChangesSettings)
		{
			if (value == null)
				return;

			// Pending deletions are cleared before items are accepted, so afterwards IsDirtyItems
			// no longer sees them.
			var list = value as IListContextProvider;
			if (list != null)
				list.DeletedItemKeys.Clear();

			foreach (var item in value)
			{
				AcceptItemChanges(item, acceptChangesSettings);
			}
		}
		/// <summary>
		/// Does nothing when either collection is null, or when explicit settings ask for
		/// MergeOption.None. Null settings fall back to a default CopySettings rather than
		/// aborting. The destination must be a list (IList), as typed collections are.
		/// </summary>
		protected void ImportItems(IEnumerable<IDataRowContextProvider> destination, IEnumerable<IDataRowContextProvider> source, CopySettings copySettings, string parent, string child)
		{
			IDataRowContextProvider newItem;

			if (destination == null)
				return;
			if (source == null)
				return;

			if (copySettings == null)
				copySettings = new CopySettings();
			else if (copySettings.MergeOption == MergeOption.None)
				return;

			// A destination that is not an IList throws InvalidCastException here, and only after
			// the null and MergeOption checks have passed.
			var destinationItems = (IList)destination;

			// RaisePropertyChanged picks all or none of the collection settings. The manager
			// encloses every add and remove below and is disposed before TotalRowCount is copied.
			var businessCollectionSettings = copySettings.RaisePropertyChanged ? Business.BusinessCollectionSettings.CreateSettingsAll() : Business.BusinessCollectionSettings.CreateSettingsNone();
			using (var settingsManager = new Business.BusinessCollectionSettingsManager(destination as Business.IBusinessCollectionSettingsProvider, businessCollectionSettings))
			{
				var sourceList = source as IListContextProvider;

				switch (copySettings.MergeOption)
				{
					case MergeOption.Merge:
						{
							// Example: destination keys A, B (row deleted) and C; source keys A
							// and D, plus an item X with a null key; source DeletedItemKeys {C}. A
							// is imported in place, B and C are removed, and D and X are copied
							// and appended, leaving A, D and a copy of X.
							var childKeys = source.ToDictionary(o => o.DataRowContextKey, true);
							var removedItems = new List<IDataRowContextProvider>();
							var processedKeys = new HashSet<string>();
							foreach (var item in destination)
							{
								var key = item.DataRowContextKey;
								if ((key != null) && (childKeys.TryGetValue(key, out newItem)))
								{
									ImportItem(item, newItem, copySettings, parent, child);
									processedKeys.Add(key);
								}
								else if (item.DataRowStateIsDeleted)
								{
									removedItems.Add(item);
								}
								else if (sourceList != null)
								{
									if (sourceList.DeletedItemKeys.Contains(key))
										removedItems.Add(item);
								}
							}
							// Removals are gathered during the loop and applied afterwards,
							// because removing from the destination while enumerating it would
							// invalidate the enumerator.
							foreach (var item in removedItems)
							{
								destinationItems.Remove(item);
							}
							foreach (var item in childKeys.Values)
							{
								if (!processedKeys.Contains(item.DataRowContextKey))
								{
									newItem = CopyItem(item, copySettings, parent, child);
									if (newItem != null)
										destinationItems.Add(newItem);
								}
							}
							// Keyless source items can never match a destination row, so each one
							// is copied as a new item on every merge.
							foreach (var item in source)
							{
								if (item.DataRowContextKey == null)
								{
									newItem = CopyItem(item, copySettings, parent, child);
									if (newItem != null)
										destinationItems.Add(newItem);
								}
							}
						}
						break;
					case MergeOption.Append:
						foreach (var item in source)
						{
							newItem = CopyItem(item, copySettings, parent, child);
							if (newItem != null)
								destinationItems.Add(newItem);
						}
						// Deleted keys follow the appended rows only when the row filter includes
						// deleted rows and both sides track deletions.
						if (copySettings.RowFilter.HasFlag(DataRowFilters.Deleted) && sourceList != null)
						{
							var destinationList = destination as IListContextProvider;
							if (destinationList != null)
							{
								foreach (var item in sourceList.DeletedItemKeys)
								{
									destinationList.DeletedItemKeys.Add(item);
								}
							}
						}
						break;
				}
			}
			// Runs after Merge and Append alike, outside the settings scope. An explicit
			// MergeOption.None has already returned and skips this step.
			var sourceRowCount = source as ITotalRowCount;
			if (sourceRowCount != null)
			{
				var destinationRowCount = destination as ITotalRowCount;
				if (destinationRowCount != null)
				{
					destinationRowCount.TotalRowCount = sourceRowCount.TotalRowCount;
				}
			}
		}
		protected void InitializeItems(IEnumerable<IDataRowContextProvider> value, InitializeSettings settings)
		{
			if (value == null)
				return;

			foreach (var item in value)
			{
				InitializeItem(item, settings);
			}
		}
		protected bool IsDirtyItems(IEnumerable<IDataRowContextProvider> value)
		{
			if (value == null)
				return false;

			var list = value as IListContextProvider;
			// Any pending deletion makes the collection dirty without looking at its items.
			// Otherwise the loop stops at the first dirty item.
			if ((list != null) && (list.DeletedItemKeys.Any()))
				return true;

			foreach (var item in value)
			{
				if (IsDirtyItem(item))
					return true;
			}
			
			return false;
		}

		#endregion
	}
}
