/*
 * Gives a collection of log scope item categories that carries almost no logic of its own: Copy,
 * Import and Validate pass this collection to the category manager on
 * SystemContext.Current.EntityFacade. The three SaveItemsAsync overloads instead pass it to the
 * matching manager on SystemContext.Current.DataPortal. SetDataRowState is the only method that
 * works on the items directly, giving every item the same row state. Each call reads
 * SystemContext.Current when it runs, so that context must be reachable whenever any of these
 * methods is used.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Data;
using Zendenia.LogManager.Data;

namespace Zendenia.LogManager.Net.Services.V1
{
	///	<summary>
	///	Represents a collection of LogScopeItemCategory objects.
	///	</summary>
	public sealed class LogScopeItemCategoryCollection : ServiceCollectionBase<LogScopeItemCategory>
	{
		///	<summary>
		///	Sets the List data item collection data row state.
		///	</summary>
		/// <param name="dataRowState">The new Zendenia.Data.DataRowState enumeration value.</param>
		public void SetDataRowState(DataRowState dataRowState)
		{
			// Only existing items are touched and none are added or removed, so an empty
			// collection is simply left unchanged.
			foreach (var item in this)
			{
				// An item with no context gets a new DataRowContext built from the state, while an
				// item that already has one keeps that same object with only DataRowState changed;
				// for example, with three items where one lacks a context, all three end up
				// reporting the given state, but only one through a new context.
				if (item.DataRowContext == null)
					item.DataRowContext = new DataRowContext(dataRowState);
				else
					item.DataRowContext.DataRowState = dataRowState;
			}
		}
		///	<summary>
		///	Returns a copy of this LogScopeItemCategory Collection.
		///	</summary>
		public LogScopeItemCategoryCollection Copy()
		{
			// The copy is whatever the manager builds and returns; this method adds no copying of
			// its own.
			return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Copy(this);
		}
		///	<summary>
		///	Returns a copy of this LogScopeItemCategory Collection.
		///	</summary>
		/// <param name="settings">Copy settings.</param>
		public LogScopeItemCategoryCollection Copy(CopySettings settings)
		{
			// The settings are forwarded unchanged to the manager's overload.
			return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Copy(this, settings);
		}
		///	<summary>
		///	Imports the provided items into this LogScopeItemCategory Collection.
		///	</summary>
		///	<param name="items">An System.Collections.Generic.IEnumerable of ILogScopeItemCategory items to be imported.</param>
		public void Import(IEnumerable<ILogScopeItemCategory> items)
		{
			// Nothing is returned, so how the items end up in this collection is decided entirely
			// by the manager, which receives this instance as the target.
			SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Import(this, items);
		}
		///	<summary>
		///	Imports the provided items into this LogScopeItemCategory Collection.
		///	</summary>
		///	<param name="items">An System.Collections.Generic.IEnumerable of ILogScopeItemCategory items to be imported.</param>
		/// <param name="settings">Import settings.</param>
		public void Import(IEnumerable<ILogScopeItemCategory> items, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Import(this, items, settings);
		}
		///	<summary>
		///	Save items to the data persistence tier.
		///	</summary>
		public async Task<LogScopeItemCategoryCollection> SaveItemsAsync()
		{
			// The result is the collection the manager returns, and nothing here writes it back
			// into this instance; ConfigureAwait(false) lets the continuation run without the
			// captured synchronization context.
			return await SystemContext.Current.DataPortal.LogScopeItemCategoryManager.SaveItemsAsync(this).ConfigureAwait(false);
		}
		///	<summary>
		///	Save items to the data persistence tier.
		///	</summary>
		/// <param name="mode">Specifies the type of save.</param>
		public async Task<LogScopeItemCategoryCollection> SaveItemsAsync(SaveMode mode)
		{
			// The mode is passed straight through to the manager.
			return await SystemContext.Current.DataPortal.LogScopeItemCategoryManager.SaveItemsAsync(this, mode).ConfigureAwait(false);
		}
		///	<summary>
		///	Save items to the data persistence tier.
		///	</summary>
		/// <param name="settings">Save settings.</param>
		public async Task<LogScopeItemCategoryCollection> SaveItemsAsync(SaveSettings settings)
		{
			return await SystemContext.Current.DataPortal.LogScopeItemCategoryManager.SaveItemsAsync(this, settings).ConfigureAwait(false);
		}
		///	<summary>
		///	Validates all items and returns a broken rule collection.
		///	</summary>
		public BrokenRuleCollection Validate()
		{
			// The manager's BrokenRuleCollection is returned exactly as it is.
			return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Validate(this);
		}
		///	<summary>
		///	Validates all items and returns a broken rule collection.
		///	</summary>
		/// <param name="settings">Validation settings.</param>
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Validate(this, settings);
		}
	}
}
