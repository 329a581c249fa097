/*
 * Holds a set of authorization scopes and gives the UI one place to act on all of them together.
 * LoadAuthorizationScopeUsers hands out users from one flat list to each scope by matching
 * AuthorizationScopeId. The other operations pass the whole collection to a scope manager reached
 * through SystemContext.Current. Async loads and saves go through its DataPortal. Copy, import,
 * validation, initialization and change acceptance go through its EntityFacade. Each parameterless
 * overload forwards defaults to its fuller form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed class AuthorizationScopeCollection : Core.BusinessBaseCollection<AuthorizationScope>
	{
		#region Public functions
		/// <summary>
		/// Runs per scope. A scope's user list is replaced with an empty one when clear is true or
		/// when the list is null; otherwise matching users are appended to what it already holds.
		/// So calling twice with clear false adds the same matches again. Example: items holding
		/// users for scope ids 1, 1 and 2 give scope 1 two entries, scope 2 one entry and scope 3
		/// none.
		/// </summary>
		public void LoadAuthorizationScopeUsers(AuthorizationScopeUserCollection items, bool setSelected, bool clear)
		{
			foreach (var item in this)
			{
				if (clear || item.AuthorizationScopeUsers == null)
					item.AuthorizationScopeUsers = new AuthorizationScopeUserCollection();
				// A null items list still runs the clear and selection steps, so it can reset
				// every scope to an empty user list.
				if (items != null)
				{
					// The filter is evaluated again for each scope, scanning the whole input list
					// every time.
					var items1 = items.Where(o => o.AuthorizationScopeId == item.AuthorizationScopeId);
					foreach (var item2 in items1)
					{
						// The scope receives the object returned by Copy with ItemCopy settings,
						// not the entry taken from items.
						var item3 = item2.Copy(Zendenia.Data.CopySettings.ItemCopy());
						item.AuthorizationScopeUsers.Add(item3);
					}
				}
				// Selection follows HasUser only after the users are loaded. With setSelected
				// false, IsSelected keeps its earlier value.
				if (setSelected)
					item.IsSelected = item.HasUser;
			}
		}
		public void SetUserId(String userId)
		{
			// Forwards the same id to every scope, and each scope applies it in its own SetUserId.
			foreach (var item in this)
				item.SetUserId(userId);
		}
		public async Task LoadAuthorizationScopeExportsAsync()
		{
			// Defaults are no refresh, no property-change notification, no criteria and no
			// strategy context.
			await LoadAuthorizationScopeExportsAsync(false, false, null, null).ConfigureAwait(false);
		}
		public async Task LoadAuthorizationScopeExportsAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Data.Fields.AuthorizationScopeExportField, Data.Relations.AuthorizationScopeExportRelation> criteria, string strategyContext)
		{
			// The collection itself is passed, so the manager fills child exports across all
			// scopes in one call rather than once per scope.
			await SystemContext.Current.DataPortal.AuthorizationScopeManager.LoadAuthorizationScopeExportsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}
		public async Task LoadAuthorizationScopeResourceActionsAsync()
		{
			await LoadAuthorizationScopeResourceActionsAsync(false, false, null, null).ConfigureAwait(false);
		}
		public async Task LoadAuthorizationScopeResourceActionsAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Data.Fields.AuthorizationScopeResourceActionField, Data.Relations.AuthorizationScopeResourceActionRelation> criteria, string strategyContext)
		{
			await SystemContext.Current.DataPortal.AuthorizationScopeManager.LoadAuthorizationScopeResourceActionsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}
		public async Task LoadAuthorizationScopeResourceItemsAsync()
		{
			await LoadAuthorizationScopeResourceItemsAsync(false, false, null, null).ConfigureAwait(false);
		}
		public async Task LoadAuthorizationScopeResourceItemsAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Data.Fields.AuthorizationScopeResourceItemField, Data.Relations.AuthorizationScopeResourceItemRelation> criteria, string strategyContext)
		{
			await SystemContext.Current.DataPortal.AuthorizationScopeManager.LoadAuthorizationScopeResourceItemsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}
		public async Task LoadAuthorizationScopeUsersAsync()
		{
			await LoadAuthorizationScopeUsersAsync(false, false, null, null).ConfigureAwait(false);
		}
		public async Task LoadAuthorizationScopeUsersAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Data.Fields.AuthorizationScopeUserField, Data.Relations.AuthorizationScopeUserRelation> criteria, string strategyContext)
		{
			await SystemContext.Current.DataPortal.AuthorizationScopeManager.LoadAuthorizationScopeUsersAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Delegates to the facade for the whole collection. Its effect on each item is defined
		/// there.
		/// </summary>
		public void AcceptChanges()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.AcceptChanges(this);
		}
		public AuthorizationScopeCollection Copy()
		{
			// A null settings value is forwarded as is, and the facade picks the behaviour for
			// that case.
			return Copy(null);
		}
		public AuthorizationScopeCollection Copy(Zendenia.Data.CopySettings settings)
		{
			var returnValue = SystemContext.Current.EntityFacade.AuthorizationScopeManager.Copy(this, settings);
			return returnValue;
		}
		public void Import(IEnumerable<Data.IAuthorizationScope> items)
		{
			// Merges the given items into this collection through the facade rather than by
			// calling Add directly.
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.Import(this, items);
		}
		public void Import(IEnumerable<Data.IAuthorizationScope> items, Zendenia.Data.CopySettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.Import(this, items, settings);
		}
		public async Task<AuthorizationScopeCollection> SaveItemsAsync()
		{
			// Returns the collection that the portal's SaveItemsAsync yields for this instance.
			var returnValue = await SystemContext.Current.DataPortal.AuthorizationScopeManager.SaveItemsAsync(this).ConfigureAwait(false);
			return returnValue;
		}
		public async Task<AuthorizationScopeCollection> SaveItemsAsync(Zendenia.Data.SaveMode mode)
		{
			var returnValue = await SystemContext.Current.DataPortal.AuthorizationScopeManager.SaveItemsAsync(this, mode).ConfigureAwait(false);
			return returnValue;
		}
		public async Task<AuthorizationScopeCollection> SaveItemsAsync(Zendenia.Data.SaveSettings settings)
		{
			var returnValue = await SystemContext.Current.DataPortal.AuthorizationScopeManager.SaveItemsAsync(this, settings).ConfigureAwait(false);
			return returnValue;
		}
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Gives back the broken rules the facade collects for this collection.
			return SystemContext.Current.EntityFacade.AuthorizationScopeManager.Validate(this);
		}
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			var returnValue = SystemContext.Current.EntityFacade.AuthorizationScopeManager.Validate(this, settings);
			return returnValue;
		}
		public void Initialize()
		{
			// Delegates to the facade with no settings. The overload below passes explicit
			// InitializeSettings.
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.Initialize(this);
		}
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.Initialize(this, settings);
		}
		#endregion
	}
}
