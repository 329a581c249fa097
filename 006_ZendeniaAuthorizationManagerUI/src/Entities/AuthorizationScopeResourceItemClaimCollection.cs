/*
 * Wraps a collection of AuthorizationScopeResourceItemClaim objects with operations that all
 * forward to the current SystemContext, passing this collection as the target. Loading and saving
 * go asynchronously through the DataPortal's claim manager. Accept, copy, import, validate and
 * initialize run synchronously through the EntityFacade's claim manager. Each shorter overload
 * forwards either to a fuller one or to the manager with fewer arguments, so the real behaviour
 * lives in the managers rather than here.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.UI.Entities.Core;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed class AuthorizationScopeResourceItemClaimCollection : BusinessBaseCollection<AuthorizationScopeResourceItemClaim>
	{
		/// <summary>
		/// Loads with refresh and property-change raising both off and with no criteria or strategy
		/// context, by passing false, false, null and null to the full overload.
		/// </summary>
		public async Task LoadAuthorizationScopeResourceItemsAsync()
		{
			await LoadAuthorizationScopeResourceItemsAsync(false, false, null, null).ConfigureAwait(false);
		}
		/// <summary>
		/// The collection itself is passed to the manager as the target and the method returns
		/// nothing, so any loaded result reaches the caller only through this instance.
		/// </summary>
		public async Task LoadAuthorizationScopeResourceItemsAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceItemField, Data.Relations.AuthorizationScopeResourceItemRelation> criteria, string strategyContext)
		{
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.LoadAuthorizationScopeResourceItemsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}

		public void AcceptChanges()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.AcceptChanges(this);
		}
		/// <summary>
		/// Passes null settings to the full overload, which leaves the choice of copy defaults to
		/// the entity facade.
		/// </summary>
		public AuthorizationScopeResourceItemClaimCollection Copy()
		{
			return Copy(null);
		}
		public AuthorizationScopeResourceItemClaimCollection Copy(Zendenia.Data.CopySettings settings)
		{
			var entity = SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Copy(this, settings);
			return entity;
		}
		public void Import(IEnumerable<IAuthorizationScopeResourceItemClaim> items)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Import(this, items);
		}
		public void Import(IEnumerable<IAuthorizationScopeResourceItemClaim> items, Zendenia.Data.CopySettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Import(this, items, settings);
		}
		/// <summary>
		/// Returns whatever collection the data portal save hands back; nothing here guarantees
		/// that it is this same instance.
		/// </summary>
		public async Task<AuthorizationScopeResourceItemClaimCollection> SaveItemsAsync()
		{
			var entity = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.SaveItemsAsync(this).ConfigureAwait(false);
			return entity;
		}
		public async Task<AuthorizationScopeResourceItemClaimCollection> SaveItemsAsync(Zendenia.Data.SaveMode mode)
		{
			var entity = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.SaveItemsAsync(this, mode).ConfigureAwait(false);
			return entity;
		}
		public async Task<AuthorizationScopeResourceItemClaimCollection> SaveItemsAsync(Zendenia.Data.SaveSettings settings)
		{
			var entity = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.SaveItemsAsync(this, settings).ConfigureAwait(false);
			return entity;
		}
		/// <summary>
		/// Problems come back as the BrokenRuleCollection that the entity facade returns for this
		/// collection.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			var entity = SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Validate(this);
			return entity;
		}
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			var entity = SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Validate(this, settings);
			return entity;
		}
		public void Initialize()
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Initialize(this);
		}
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Initialize(this, settings);
		}
	}
}
