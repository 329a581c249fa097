using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Represents a strongly typed list of AuthorizationScopeResourceActionClaim objects.
	/// </summary>
	public sealed class AuthorizationScopeResourceActionClaimCollection : Core.BusinessBaseCollection<Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeResourceActionClaim>
	{
		#region AuthorizationScopeResourceActionClaimCollection

		/// <summary>
		/// Loads AuthorizationScopeResourceActionClaim child items.
		/// </summary>
		[DebuggerStepThrough()]
		public async Task LoadAuthorizationScopeResourceActionsAsync()
		{
			// Passing false, false, null, null means already loaded actions are not reloaded and
			// no property changed event is raised; a null criteria and strategy context leave the
			// choice of items to the manager.
			await LoadAuthorizationScopeResourceActionsAsync(false, false, null, null).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads AuthorizationScopeResourceActionClaim child items.
		/// </summary>
		/// <param name="refresh">Indicates whether child items should be refreshed if already loaded.</param>
		/// <param name="raisePropertyChanged">Indicates whether a property changed event should be raised after items has been loaded.</param>
		/// <param name="criteria">Specifies the criteria of items to load.</param>
		/// <param name="strategyContext">Specify a loading strategy specific context.</param>
		[DebuggerStepThrough()]
		public async Task LoadAuthorizationScopeResourceActionsAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<AuthorizationScopeResourceActionField, AuthorizationScopeResourceActionRelation> criteria, string strategyContext)
		{
			// Loading goes through DataPortal, the layer that reaches the data service, unlike
			// AcceptChanges, Copy, Import, Validate and Initialize, which go through the local
			// EntityFacade. ConfigureAwait(false) lets the continuation run off the caller's
			// synchronization context, so code after an await of this method should not assume it
			// is back on the UI thread.
			await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.LoadAuthorizationScopeResourceActionsAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts all changes made to all AuthorizationScopeResourceActionClaim objects of the specifed collection.
		/// </summary>
		public void AcceptChanges()
		{
			// AcceptChanges works on the whole collection in one call, so every item's change
			// tracking is reset together, not just that of a single claim.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.AcceptChanges(this);
		}

		/// <summary>
		/// Copies the values of the specificed collection.
		/// </summary>
		/// <returns>A new collection containing the copied values.</returns>
		public AuthorizationScopeResourceActionClaimCollection Copy()
		{
			// A null settings value leaves the copy behavior to the manager's defaults.
			return Copy(null);
		}
		/// <summary>
		/// Copies the values of the specificed collection.
		/// </summary>
		/// <param name="settings">The copy settings to be used.</param>
		/// <returns>A new collection containing the copied values.</returns>
		public AuthorizationScopeResourceActionClaimCollection Copy(Zendenia.Data.CopySettings settings)
		{
			// The copy is built by the manager and returned as a new collection; this collection
			// is not changed.
			var exp = SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Copy(this, settings);

			return exp;
		}
		/// <summary>
		/// Imports data from the specified source.
		/// </summary>
		/// <param name="items">The items to import values from.</param>
		public void Import(IEnumerable<IAuthorizationScopeResourceActionClaim> items)
		{
			// Values are imported into this existing collection instead of creating a new one.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Import(this, items);
		}
		/// <summary>
		/// Imports data from the specified source.
		/// </summary>
		/// <param name="items">The items to import values from.</param>
		/// <param name="settings">The copy settings to be used.</param>
		public void Import(IEnumerable<IAuthorizationScopeResourceActionClaim> items, Zendenia.Data.CopySettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Import(this, items, settings);
		}

		/// <summary>
		/// Saves all AuthorizationScopeResourceActionClaim objects of the collection.
		/// </summary>
		[DebuggerStepThrough()]
		public async Task<AuthorizationScopeResourceActionClaimCollection> SaveItemsAsync()
		{
			AuthorizationScopeResourceActionClaimCollection exp;

			// The collection returned by the save is a separate reference from this one, so
			// callers that keep a binding or a field should switch to the returned collection
			// rather than keep using this instance after saving.
			exp = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.SaveItemsAsync(this).ConfigureAwait(false);

			return exp;
		}
		/// <summary>
		/// Saves all AuthorizationScopeResourceActionClaim objects of the collection.
		/// </summary>
		/// <param name="mode">A value that determines how the autosave settings will be used for the save operation.</param>
		[DebuggerStepThrough()]
		public async Task<AuthorizationScopeResourceActionClaimCollection> SaveItemsAsync(Zendenia.Data.SaveMode mode)
		{
			AuthorizationScopeResourceActionClaimCollection exp;

			// The mode only decides how the autosave settings are applied; the items to save are
			// still all items of this collection.
			exp = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.SaveItemsAsync(this, mode).ConfigureAwait(false);

			return exp;
		}
		/// <summary>
		/// Saves all AuthorizationScopeResourceActionClaim objects of the collection.
		/// </summary>
		/// <param name="settings">The save settings used.</param>
		[DebuggerStepThrough()]
		public async Task<AuthorizationScopeResourceActionClaimCollection> SaveItemsAsync(Zendenia.Data.SaveSettings settings)
		{
			AuthorizationScopeResourceActionClaimCollection exp;

			// Use this overload when more than the save mode must be controlled; the settings
			// object is passed to the manager unchanged.
			exp = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.SaveItemsAsync(this, settings).ConfigureAwait(false);

			return exp;
		}

		/// <summary>
		/// Returns a collection of broken rules.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Validation collects broken rules into a returned collection instead of throwing, so
			// an empty result means no rule was reported.
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Validate(this);
		}
		/// <summary>
		/// Returns a collection of broken rules.
		/// </summary>
		/// <param name="settings">Specify additional settings for the validation operation.</param>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Validate(this, settings);
		}

		/// <summary>
		/// Initializes all AuthorizationScopeResourceActionClaim objects of the collection.
		/// </summary>
		public void Initialize()
		{
			// Initialize applies to every item in the collection at once.
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Initialize(this);
		}
		/// <summary>
		/// Initializes all AuthorizationScopeResourceActionClaim objects of the collection.
		/// </summary>
		/// <param name="settings">The settings to be used during the initialization process.</param>
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Initialize(this, settings);
		}
		#endregion
	}
}
