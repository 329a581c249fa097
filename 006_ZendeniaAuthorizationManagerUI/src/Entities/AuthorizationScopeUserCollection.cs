namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Defines the AuthorizationScopeUserCollection entity.
	/// </summary>
	public sealed class AuthorizationScopeUserCollection : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBaseCollection<AuthorizationScopeUser>
	{
		#region Public Methods

		/// <summary>
		/// Loads the authorization scopes for the authorization scope users.
		/// </summary>
		public async System.Threading.Tasks.Task LoadAuthorizationScopesAsync()
		{
			// Same as the full overload with no refresh, no property-changed event, no criteria
			// and no strategy context, so existing modifications are kept.
			await this.LoadAuthorizationScopesAsync(false, false, null, null).ConfigureAwait(false);
		}
		/// <summary>
		/// Loads the authorization scopes for the authorization scope users.
		/// </summary>
		/// <param name="refresh">If true, all modifications will be discarded and the object will be reloaded from data source.</param>
		/// <param name="raisePropertyChanged">If true, a property changed event will be raised.</param>
		/// <param name="criteria">The fetch criteria used when loading related items.</param>
		public async System.Threading.Tasks.Task LoadAuthorizationScopesAsync(bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Zendenia.AuthorizationManager.Data.Fields.AuthorizationScopeField, Zendenia.AuthorizationManager.Data.Relations.AuthorizationScopeRelation> criteria, string strategyContext)
		{
			// ConfigureAwait(false) lets the continuation run off the caller's synchronization
			// context. Nothing follows the await here, and a caller awaiting this task still
			// resumes on its own context.
			await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.LoadAuthorizationScopesAsync(this, refresh, raisePropertyChanged, criteria, strategyContext).ConfigureAwait(false);
		}
		/// <summary>
		/// Accepts all changes made to authorization scope users.
		/// </summary>
		public void AcceptChanges()
		{
			// Unlike the other entities in this namespace, this collection reaches the managers
			// through SystemContext rather than SystemContextConfig. Keep the same accessor when
			// adding members so every call goes through one facade.
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.AcceptChanges(this);
		}
		/// <summary>
		/// Creates a new object that is a copy of the authorization scope users.
		/// </summary>
		public AuthorizationScopeUserCollection Copy()
		{
			// A null settings value is passed through to the manager, so the default copy
			// behaviour is whatever the manager applies for null.
			return this.Copy(null);
		}
		/// <summary>
		/// Creates a new object that is a copy of the authorization scope users.
		/// </summary>
		public AuthorizationScopeUserCollection Copy(Zendenia.Data.CopySettings settings)
		{
			// The manager builds and returns the new collection; this instance is not altered by
			// the copy.
			var item = SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Copy(this, settings);
			return item;
		}
		/// <summary>
		/// Copies values of authorization scope user items.
		/// </summary>
		/// <param name="items">The source items.</param>
		public void Import(System.Collections.Generic.IEnumerable<Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser> items)
		{
			// This overload omits settings entirely rather than passing null, unlike Claim.Import,
			// so the manager's two-argument overload decides the defaults.
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Import(this, items);
		}
		/// <summary>
		/// Copies values of authorization scope user items.
		/// </summary>
		/// <param name="items">The source items.</param>
		public void Import(System.Collections.Generic.IEnumerable<Zendenia.AuthorizationManager.Data.IAuthorizationScopeUser> items, Zendenia.Data.CopySettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Import(this, items, settings);
		}
		/// <summary>
		/// Saves authorization scope users to the data store.
		/// </summary>
		/// <returns>An object containing the saved authorization scope users.</returns>
		public async System.Threading.Tasks.Task<AuthorizationScopeUserCollection> SaveItemsAsync()
		{
			// The saved result comes back as a separate collection. Callers should continue with
			// the returned instance, because values set by the data store are carried on it.
			var item = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.SaveItemsAsync(this).ConfigureAwait(false);
			return item;
		}
		/// <summary>
		/// Saves authorization scope users to the data store.
		/// </summary>
		/// <param name="mode">Determines whether to insert, update, delete or no modification should take place.</param>
		/// <returns>An object containing the saved authorization scope users.</returns>
		public async System.Threading.Tasks.Task<AuthorizationScopeUserCollection> SaveItemsAsync(Zendenia.Data.SaveMode mode)
		{
			// The mode is handed to the data portal unchanged, so restricting a save to inserts,
			// updates or deletes is decided there.
			var item = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.SaveItemsAsync(this, mode).ConfigureAwait(false);
			return item;
		}
		/// <summary>
		/// Saves authorization scope users to the data store.
		/// </summary>
		/// <returns>An object containing the saved authorization scope users.</returns>
		public async System.Threading.Tasks.Task<AuthorizationScopeUserCollection> SaveItemsAsync(Zendenia.Data.SaveSettings settings)
		{
			var item = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.SaveItemsAsync(this, settings).ConfigureAwait(false);
			return item;
		}
		/// <summary>
		/// Validates the authorization scope user's values.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Returns the broken rules instead of throwing, so an empty collection is the success
			// case.
			return SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Validate(this);
		}
		/// <summary>
		/// Validates the authorization scope user's values.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Validate(this, settings);
		}
		/// <summary>
		/// Initializes all properties with the default values.
		/// </summary>
		public void Initialize()
		{
			// Resets values through the manager; pending changes are lost unless saved first.
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Initialize(this);
		}
		/// <summary>
		/// Initializes all properties with the default values.
		/// </summary>
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeUserManager.Initialize(this, settings);
		}

		#endregion Public Methods
	}
}
