/*
 * Gives a typed collection of LogScope items that sets one row state on every item and passes
 * copy, import, validation and saving to a LogScopeManager reached through SystemContext.Current.
 * Copy, Import and Validate go through the EntityFacade manager, while saves go through the
 * DataPortal manager. Every method except SetDataRowState needs SystemContext.Current and its
 * managers to be available when called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Net.Services.V1
{
	/// <summary>Represents a typed collection of <see cref="LogScope" />.</summary>
	public sealed class LogScopeCollection : Zendenia.Data.ServiceCollectionBase<LogScope>
	{
		/// <summary>Updates data row state for each item in the collection.</summary>
		/// <param name="dataRowState">The data row state to set.</param>
		public void SetDataRowState(Zendenia.Data.DataRowState dataRowState)
		{
			// Every item gets the same state, so an empty collection is left as it is.
			foreach (var item in this)
			{
				// An item with no context gets a new one built from the state, while an item that
				// has one keeps that context object and only has its DataRowState overwritten.
				if (item.DataRowContext == null)
					item.DataRowContext = new Zendenia.Data.DataRowContext(dataRowState);
				else
					item.DataRowContext.DataRowState = dataRowState;
			}
		}
		/// <summary>Returns a copy of the collection.</summary>
		/// <returns>A copy of the collection.</returns>
		public LogScopeCollection Copy()
		{
			// The copy is built entirely by the manager, so this class adds no copying logic of
			// its own.
			return SystemContext.Current.EntityFacade.LogScopeManager.Copy(this);
		}
		/// <summary>Returns a copy of the collection.</summary>
		/// <param name="settings">The settings used to initialize the copy.</param>
		/// <returns>A copy of the collection.</returns>
		public LogScopeCollection Copy(Zendenia.Data.CopySettings settings)
		{
			// The settings go to the manager unchanged and decide how the copy is initialized.
			return SystemContext.Current.EntityFacade.LogScopeManager.Copy(this, settings);
		}
		/// <summary>Imports serializable items into the collection.</summary>
		/// <param name="items">The items to import.</param>
		public void Import(IEnumerable<Zendenia.LogManager.Data.ILogScope> items)
		{
			// This instance is passed as the target, so the imported items land in this collection
			// and nothing is returned.
			SystemContext.Current.EntityFacade.LogScopeManager.Import(this, items);
		}
		/// <summary>Imports serializable items into the collection.</summary>
		/// <param name="items">The items to import.</param>
		/// <param name="settings">The settings used to initialize the collection.</param>
		public void Import(IEnumerable<Zendenia.LogManager.Data.ILogScope> items, Zendenia.Data.CopySettings settings)
		{
			// Same in-place import as above, with the settings passed through to the manager.
			SystemContext.Current.EntityFacade.LogScopeManager.Import(this, items, settings);
		}
		/// <summary>Saves the collection to the data source.</summary>
		/// <returns>The correct resulting collection after completing the operation.</returns>
		public async Task<LogScopeCollection> SaveItemsAsync()
		{
			// The awaited continuation does not return to the caller's captured context, and the
			// collection the portal returns is handed back as is, without being merged into this
			// instance.
			return await SystemContext.Current.DataPortal.LogScopeManager.SaveItemsAsync(this).ConfigureAwait(false);
		}
		/// <summary>Saves the collection to the data source.</summary>
		/// <param name="mode">Determines whether a canceled operation should be saved.</param>
		/// <returns>The correct resulting collection after completing the operation.</returns>
		public async Task<LogScopeCollection> SaveItemsAsync(Zendenia.Data.SaveMode mode)
		{
			// The mode, which covers whether a canceled operation is saved, goes to the portal
			// unchanged.
			return await SystemContext.Current.DataPortal.LogScopeManager.SaveItemsAsync(this, mode).ConfigureAwait(false);
		}
		/// <summary>Saves the collection to the data source.</summary>
		/// <param name="settings">The settings used to save the collection.</param>
		/// <returns>The correct resulting collection after completing the operation.</returns>
		public async Task<LogScopeCollection> SaveItemsAsync(Zendenia.Data.SaveSettings settings)
		{
			// The settings go to the portal unchanged.
			return await SystemContext.Current.DataPortal.LogScopeManager.SaveItemsAsync(this, settings).ConfigureAwait(false);
		}
		/// <summary>Returns a collection of broken business rules.</summary>
		/// <returns>A collection of broken business rules.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Broken rules are collected by the manager and returned to the caller.
			return SystemContext.Current.EntityFacade.LogScopeManager.Validate(this);
		}
		/// <summary>Returns a collection of broken business rules.</summary>
		/// <param name="settings">The settings used to create the broken business rules.</param>
		/// <returns>A collection of broken business rules.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			// The settings go to the manager unchanged and shape how the broken rules are
			// produced.
			return SystemContext.Current.EntityFacade.LogScopeManager.Validate(this, settings);
		}
	}
}
