/*
 * A typed collection of scope-resource-action entities that forwards every operation to a manager
 * reached through the ambient SystemContext.Current. Loading related claims and scopes and saving
 * go asynchronously through the DataPortal's manager. Accepting changes, copying, importing,
 * validating and initializing go synchronously through the EntityFacade's manager. Each method
 * passes the collection itself as the target, so SystemContext.Current must be set before any
 * call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;

namespace Zendenia.AuthorizationManager.UI.Entities
{
    public sealed class AuthorizationScopeResourceActionCollection : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBaseCollection<AuthorizationScopeResourceAction>
    {
		#region Methods

        /// <summary>
        /// Delegates with refresh and raisePropertyChanged both false and with null criteria and
        /// strategy context.
        /// </summary>
        public async Task LoadAuthorizationScopeResourceActionClaimsAsync()
        {
            await this.LoadAuthorizationScopeResourceActionClaimsAsync(false, false, null, null).ConfigureAwait(false);
        }
        public async Task LoadAuthorizationScopeResourceActionClaimsAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeResourceActionClaimField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeResourceActionClaimRelation> criteria, string strategyContext)
        {
            // ConfigureAwait(false) lets the continuation run off the caller's synchronization
            // context, and nothing after the await here needs that context.
            await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.LoadAuthorizationScopeResourceActionClaimsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
        }
        public async Task LoadAuthorizationScopesAsync()
        {
            // Uses the same defaults as the claims load: no refresh, no property-change
            // notification, and null criteria and strategy context.
            await this.LoadAuthorizationScopesAsync(false, false, null, null).ConfigureAwait(false);
        }
        public async Task LoadAuthorizationScopesAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeRelation> criteria, string strategyContext)
        {
            await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.LoadAuthorizationScopesAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
        }

        public void AcceptChanges()
        {
            SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.AcceptChanges(this);
        }
        public AuthorizationScopeResourceActionCollection Copy()
        {
            // Passes a null CopySettings to the manager unchanged, so what null means is decided
            // there.
            return Copy(null);
        }
        public AuthorizationScopeResourceActionCollection Copy(Zendenia.Data.CopySettings settings)
        {
            // Returns whatever collection the manager produces, and nothing here shows it is this
            // instance, so callers should use the returned value.
            var item = SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Copy(this, settings);
            return item;
        }
        /// <summary>
        /// Calls the manager's two-argument Import overload rather than passing null settings, so
        /// any difference from the settings overload lies in the manager.
        /// </summary>
        public void Import(IEnumerable<IAuthorizationScopeResourceAction> items)
        {
            SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Import(this, items);
        }
        public void Import(IEnumerable<IAuthorizationScopeResourceAction> items, Zendenia.Data.CopySettings settings)
        {
            SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Import(this, items, settings);
        }
        public async Task<AuthorizationScopeResourceActionCollection> SaveItemsAsync()
        {
            // The saved result comes back as a separate reference from the manager, and callers
            // should continue with it rather than assume this collection was updated in place.
            var returnValue = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.SaveItemsAsync(this).ConfigureAwait(false);
            return returnValue;
        }
        public async Task<AuthorizationScopeResourceActionCollection> SaveItemsAsync(Zendenia.Data.SaveMode mode)
        {
            var returnValue = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.SaveItemsAsync(this, mode).ConfigureAwait(false);
            return returnValue;
        }
        public async Task<AuthorizationScopeResourceActionCollection> SaveItemsAsync(Zendenia.Data.SaveSettings settings)
        {
            var returnValue = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.SaveItemsAsync(this, settings).ConfigureAwait(false);
            return returnValue;
        }
        /// <summary>
        /// Validation results come back as a BrokenRuleCollection built by the facade's manager for
        /// this collection.
        /// </summary>
        public Zendenia.Data.BrokenRuleCollection Validate()
        {
            return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Validate(this);
        }
        public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
        {
            return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Validate(this, settings);
        }
        /// <summary>
        /// Runs the facade manager's default initialization on this collection; the next overload
        /// lets settings steer it.
        /// </summary>
        public void Initialize()
        {
            SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Initialize(this);
        }
        public void Initialize(Zendenia.Data.InitializeSettings settings)
        {
            SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Initialize(this, settings);
        }
        #endregion
	}
}
