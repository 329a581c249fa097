using System;
using System.Collections.Generic;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Provides the proxy class used to save and retrieve Authorization Scope Resource Items.
	/// </summary>
	public sealed class AuthorizationScopeResourceItemCollection : Core.BusinessBaseCollection<AuthorizationScopeResourceItem>
	{
		/// <summary>
		/// Asynchronously loads the Claims related to <see cref="AuthorizationScopeResourceItem"/> items.
		/// </summary>
		/// <returns>A <see cref="System.Threading.Tasks.Task"/> object.</returns>
		public async System.Threading.Tasks.Task LoadAuthorizationScopeResourceItemClaimsAsync()
		{
			// Defaults: no refresh, no property change event, null criteria and null strategy
			// context. How the manager treats those nulls is up to it.
			await LoadAuthorizationScopeResourceItemClaimsAsync(false, false, null, null).ConfigureAwait(false);
		}
		/// <summary>
		/// Asynchronously loads the Claims related to <see cref="AuthorizationScopeResourceItem"/> items.
		/// </summary>
		/// <param name="refresh">True to refresh the Claims; otherwise false.</param>
		/// <param name="raisePropertyChanged">True to raise the property change event after the Claims have been loaded; otherwise false.</param>
		/// <param name="criteria">The criteria used to load the Claims.</param>
		/// <param name="strategyContext">The context that controls the behavior of the load.</param>
		/// <returns>A <see cref="System.Threading.Tasks.Task"/> object.</returns>
		public async System.Threading.Tasks.Task LoadAuthorizationScopeResourceItemClaimsAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<AuthorizationManager.Data.Fields.AuthorizationScopeResourceItemClaimField, AuthorizationManager.Data.Relations.AuthorizationScopeResourceItemClaimRelation> criteria, string strategyContext)
		{
			// The manager fills the related Claims into this collection's items in place, so the
			// task carries no value. ConfigureAwait(false) lets the continuation run off the
			// captured context (such as the UI thread); nothing after the await here needs that
			// context.
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.LoadAuthorizationScopeResourceItemClaimsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}
		/// <summary>
		/// Asynchronously loads the Scopes related to <see cref="AuthorizationScopeResourceItem"/> items.
		/// </summary>
		/// <returns>A <see cref="System.Threading.Tasks.Task"/> object.</returns>
		public async System.Threading.Tasks.Task LoadAuthorizationScopesAsync()
		{
			// Same defaults as the Claims overload: no refresh, no event, null criteria and null
			// context.
			await LoadAuthorizationScopesAsync(false, false, null, null).ConfigureAwait(false);
		}
		/// <summary>
		/// Asynchronously loads the Scopes related to <see cref="AuthorizationScopeResourceItem"/> items.
		/// </summary>
		/// <param name="refresh">True to refresh the Scopes; otherwise false.</param>
		/// <param name="raisePropertyChanged">True to raise the property change event after the Scopes have been loaded; otherwise false.</param>
		/// <param name="criteria">The criteria used to load the Scopes.</param>
		/// <param name="strategyContext">The context that controls the behavior of the load.</param>
		/// <returns>A <see cref="System.Threading.Tasks.Task"/> object.</returns>
		public async System.Threading.Tasks.Task LoadAuthorizationScopesAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<AuthorizationManager.Data.Fields.AuthorizationScopeField, AuthorizationManager.Data.Relations.AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// Scopes are loaded into the items in place through the data portal, like the Claims.
			// ConfigureAwait(false) has the same effect here.
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.LoadAuthorizationScopesAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}
		/// <summary>
		/// Accepts all changes.
		/// </summary>
		public void AcceptChanges()
		{
			// This is synchronous and local: it goes through the entity facade, not the data
			// portal, so nothing is sent to the server.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.AcceptChanges(this);
		}
		/// <summary>
		/// Copies the items.
		/// </summary>
		/// <returns>A value of type <see cref="AuthorizationScopeResourceItemCollection"/>.</returns>
		public AuthorizationScopeResourceItemCollection Copy()
		{
			// Passes null settings, leaving the copy behavior to whatever the facade does when
			// settings are null.
			return Copy(null);
		}
		/// <summary>
		/// Copies the items.
		/// </summary>
		/// <param name="settings">The settings that control the copy.</param>
		/// <returns>A value of type <see cref="AuthorizationScopeResourceItemCollection"/>.</returns>
		public AuthorizationScopeResourceItemCollection Copy(Zendenia.Data.CopySettings settings)
		{
			// The facade builds and returns the copy; this collection is passed only as the
			// source.
			var result = SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Copy(this, settings);
			return result;
		}
		/// <summary>
		/// Imports the items.
		/// </summary>
		/// <param name="items">The items to import.</param>
		public void Import(IEnumerable<AuthorizationManager.Data.IAuthorizationScopeResourceItem> items)
		{
			// Items are imported into this collection; no settings are passed here, unlike the
			// other overload.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Import(this, items);
		}
		/// <summary>
		/// Imports the items.
		/// </summary>
		/// <param name="items">The items to import.</param>
		/// <param name="settings">The settings that control the copy.</param>
		public void Import(IEnumerable<AuthorizationManager.Data.IAuthorizationScopeResourceItem> items, Zendenia.Data.CopySettings settings)
		{
			// Settings use the CopySettings type, so imports follow the same options as Copy.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Import(this, items, settings);
		}
		/// <summary>
		/// Asynchronously invokes the manager to save the <see cref="AuthorizationManager.Data.IAuthorizationScopeResourceItem"/> items.
		/// </summary>
		/// <returns>A <see cref="System.Threading.Tasks.Task{TResult}"/> object that contains the saved items.</returns>
		public async System.Threading.Tasks.Task<AuthorizationScopeResourceItemCollection> SaveItemsAsync()
		{
			// The collection handed back by the portal is returned as is; nothing here copies it
			// into this instance, so callers should keep using the returned collection rather than
			// assume this one was updated.
			var result = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.SaveItemsAsync(this).ConfigureAwait(false);
			return result;
		}
		/// <summary>
		/// Asynchronously invokes the manager to save the <see cref="AuthorizationManager.Data.IAuthorizationScopeResourceItem"/> items.
		/// </summary>
		/// <param name="mode">A value indicating how the save shall be performed.</param>
		/// <returns>A <see cref="System.Threading.Tasks.Task{TResult}"/> object that contains the saved items.</returns>
		public async System.Threading.Tasks.Task<AuthorizationScopeResourceItemCollection> SaveItemsAsync(Zendenia.Data.SaveMode mode)
		{
			// As with the parameterless save, the portal's result is returned unchanged and this
			// instance is only the input.
			var result = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.SaveItemsAsync(this, mode).ConfigureAwait(false);
			return result;
		}
		/// <summary>
		/// Asynchronously invokes the manager to save the <see cref="AuthorizationManager.Data.IAuthorizationScopeResourceItem"/> items.
		/// </summary>
		/// <param name="settings">The settings that control how the save shall be performed.</param>
		/// <returns>A <see cref="System.Threading.Tasks.Task{TResult}"/> object that contains the saved items.</returns>
		public async System.Threading.Tasks.Task<AuthorizationScopeResourceItemCollection> SaveItemsAsync(Zendenia.Data.SaveSettings settings)
		{
			// Same rule: use the returned collection, since this method never merges it back into
			// this one.
			var result = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.SaveItemsAsync(this, settings).ConfigureAwait(false);
			return result;
		}
		/// <summary>
		/// Executes all validation rules.
		/// </summary>
		/// <returns>A broken rule collection containing the result of the validation.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Returns the broken rules rather than throwing; callers must inspect the collection
			// themselves.
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Validate(this);
		}
		/// <summary>
		/// Executes all validation rules.
		/// </summary>
		/// <param name="settings">The settings that control the validation.</param>
		/// <returns>A broken rule collection containing the result of the validation.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			// Settings are forwarded unchanged to the facade.
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Validate(this, settings);
		}
		/// <summary>
		/// Initializes the items.
		/// </summary>
		public void Initialize()
		{
			// SystemContext.Current is read on every call, so whichever facade is current at that
			// moment does the work.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Initialize(this);
		}
		/// <summary>
		/// Initializes the items.
		/// </summary>
		/// <param name="settings">The settings that control the initialize.</param>
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			// Settings are passed straight through to the facade's Initialize.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Initialize(this, settings);
		}
	}
}
