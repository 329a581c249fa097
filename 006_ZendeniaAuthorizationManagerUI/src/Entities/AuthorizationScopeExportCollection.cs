/*
 * Adds instance methods to a collection of authorization scope export entities, each of which
 * hands the collection itself to a manager reached through the current system context. Loading and
 * saving run asynchronously through the data portal's manager. Accepting changes, copying,
 * importing, validating and initializing run synchronously through the entity facade's manager.
 * The parameterless Load and Copy overloads call their fuller siblings with defaults; every other
 * overload calls the manager directly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed partial class AuthorizationScopeExportCollection : Core.BusinessBaseCollection<AuthorizationScopeExport>
	{
		#region Methods
		public async Task LoadAuthorizationScopesAsync()
		{
			// Uses no refresh and no property-change notification, and passes null for both the
			// criteria and the strategy context.
			await this.LoadAuthorizationScopesAsync(false, false, null, null).ConfigureAwait(false);
		}
		public async Task LoadAuthorizationScopesAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Data.Fields.AuthorizationScopeField, Data.Relations.AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// The manager receives this collection to fill. ConfigureAwait(false) lets the
			// continuation resume off the caller's context, such as a UI thread.
			await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.LoadAuthorizationScopesAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}
		public void AcceptChanges()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.AcceptChanges(this);
		}
		public AuthorizationScopeExportCollection Copy()
		{
			// Passes null settings, leaving the choice of copy behaviour to the manager.
			return this.Copy(null);
		}
		public AuthorizationScopeExportCollection Copy(Zendenia.Data.CopySettings settings)
		{
			// Returns the collection the manager produces as the copy.
			var result = SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Copy(this, settings);
			return result;
		}
		public void Import(IEnumerable<Data.IAuthorizationScopeExport> items)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Import(this, items);
		}
		public void Import(IEnumerable<Data.IAuthorizationScopeExport> items, Zendenia.Data.CopySettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Import(this, items, settings);
		}
		public async Task<AuthorizationScopeExportCollection> SaveItemsAsync()
		{
			// Returns the collection that the manager hands back, but does not replace this
			// instance with it.
			return await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.SaveItemsAsync(this).ConfigureAwait(false);
		}
		public async Task<AuthorizationScopeExportCollection> SaveItemsAsync(Zendenia.Data.SaveMode mode)
		{
			return await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.SaveItemsAsync(this, mode).ConfigureAwait(false);
		}
		public async Task<AuthorizationScopeExportCollection> SaveItemsAsync(Zendenia.Data.SaveSettings settings)
		{
			return await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.SaveItemsAsync(this, settings).ConfigureAwait(false);
		}
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Returns the manager's collection of broken rules for this collection.
			return SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Validate(this);
		}
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Validate(this, settings);
		}
		public void Initialize()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Initialize(this);
		}
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Initialize(this, settings);
		}
		#endregion
	}
}
