/*
 * Provides the collection type for log scope items, which hands each operation to a manager
 * reached through SystemContext.Current. Copying, importing and validating go to
 * EntityFacade.LogScopeItemManager. Saving goes to DataPortal.LogScopeItemManager. SetDataRowState
 * works on the items themselves and stamps one row state onto each of them. Every method depends
 * on the ambient context at the moment it is called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Data;
using Zendenia.LogManager.Data;

namespace Zendenia.LogManager.Net.Services.V1
{
	///	<summary>
	///	Represents a collection of LogScopeItem objects.
	///	</summary>
	public sealed class LogScopeItemCollection : ServiceCollectionBase<LogScopeItem>
	{
		///	<summary>
		///	Sets the List data item collection data row state.
		///	</summary>
		/// <param name="dataRowState">The new Zendenia.Data.DataRowState enumeration value.</param>
		public void SetDataRowState(DataRowState dataRowState)
		{
			// Loops over items already in the collection, changing properties only, so the
			// enumeration is never invalidated and an empty list does nothing.
			foreach (var item in this)
			{
				// A missing context is created with the requested state, and an existing one is
				// updated in place rather than replaced.
				if (item.DataRowContext == null)
					item.DataRowContext = new DataRowContext(dataRowState);
				else
					item.DataRowContext.DataRowState = dataRowState;
			}
		}
		///	<summary>
		///	Returns a copy of this LogScopeItem Collection.
		///	</summary>
		public LogScopeItemCollection Copy()
		{
			// Returns the manager's copy without further processing.
			return SystemContext.Current.EntityFacade.LogScopeItemManager.Copy(this);
		}
		///	<summary>
		///	Returns a copy of this LogScopeItem Collection.
		///	</summary>
		/// <param name="settings">Copy settings.</param>
		public LogScopeItemCollection Copy(CopySettings settings)
		{
			return SystemContext.Current.EntityFacade.LogScopeItemManager.Copy(this, settings);
		}
		///	<summary>
		///	Imports the provided items into this LogScopeItem Collection.
		///	</summary>
		///	<param name="items">An System.Collections.Generic.IEnumerable of ILogScopeItem items to be imported.</param>
		public void Import(IEnumerable<ILogScopeItem> items)
		{
			// This instance is the import target and the manager decides how the items are merged
			// in.
			SystemContext.Current.EntityFacade.LogScopeItemManager.Import(this, items);
		}
		///	<summary>
		///	Imports the provided items into this LogScopeItem Collection.
		///	</summary>
		///	<param name="items">An System.Collections.Generic.IEnumerable of ILogScopeItem items to be imported.</param>
		/// <param name="settings">Import settings.</param>
		public void Import(IEnumerable<ILogScopeItem> items, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.LogScopeItemManager.Import(this, items, settings);
		}
		///	<summary>
		///	Save items to the data persistence tier.
		///	</summary>
		public async Task<LogScopeItemCollection> SaveItemsAsync()
		{
			// The save goes through the data portal instead of the entity facade; the awaited
			// result comes from the manager, and this instance is not replaced by it.
			return await SystemContext.Current.DataPortal.LogScopeItemManager.SaveItemsAsync(this).ConfigureAwait(false);
		}
		///	<summary>
		///	Save items to the data persistence tier.
		///	</summary>
		/// <param name="mode">Specifies the type of save.</param>
		public async Task<LogScopeItemCollection> SaveItemsAsync(SaveMode mode)
		{
			return await SystemContext.Current.DataPortal.LogScopeItemManager.SaveItemsAsync(this, mode).ConfigureAwait(false);
		}
		///	<summary>
		///	Save items to the data persistence tier.
		///	</summary>
		/// <param name="settings">Save settings.</param>
		public async Task<LogScopeItemCollection> SaveItemsAsync(SaveSettings settings)
		{
			// The save settings are forwarded unchanged.
			return await SystemContext.Current.DataPortal.LogScopeItemManager.SaveItemsAsync(this, settings).ConfigureAwait(false);
		}
		///	<summary>
		///	Validates all items and returns a broken rule collection.
		///	</summary>
		public BrokenRuleCollection Validate()
		{
			return SystemContext.Current.EntityFacade.LogScopeItemManager.Validate(this);
		}
		///	<summary>
		///	Validates all items and returns a broken rule collection.
		///	</summary>
		/// <param name="settings">Validation settings.</param>
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			// The validation settings are forwarded, and the broken rules are returned as the
			// manager produced them.
			return SystemContext.Current.EntityFacade.LogScopeItemManager.Validate(this, settings);
		}
	}
}
