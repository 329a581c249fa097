/*
 * Groups one data-access manager per configuration entity type behind a single object, and hands
 * that object to each manager. The base class receives the ResourceFactory singleton of this
 * namespace. The constructor then builds the seven managers, each typed with an entity class and
 * its collection class, and each given this facade. The manager properties have private setters
 * and are written only in Initialize, so a facade keeps the same managers for its whole life.
 */
namespace Zendenia.AuthorizationManager.UI.Entities.ConfigModel
{
	/// <summary>Represents an entity facade.</summary>
	public sealed class EntityFacade : Data.ConfigModel.EntityFacadeBase
	{
		#region Entity Managers

		/// <summary>
		/// The generic manager is closed over the entity and collection types of this namespace,
		/// the same pair that ResourceFactory creates for the name UserConfiguration.
		/// </summary>
		private Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.UserConfigurationManager<UserConfiguration, UserConfigurationCollection> _UserConfigurationManager;
		public Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.UserConfigurationManager<UserConfiguration, UserConfigurationCollection> UserConfigurationManager { get { return _UserConfigurationManager; } private set { _UserConfigurationManager = value; } }

		private Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ServerConnectionManager<ServerConnection, ServerConnectionCollection> _ServerConnectionManager;
		public Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ServerConnectionManager<ServerConnection, ServerConnectionCollection> ServerConnectionManager { get { return _ServerConnectionManager; } private set { _ServerConnectionManager = value; } }

		private Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ResourceOptionManager<ResourceOption, ResourceOptionCollection> _ResourceOptionManager;
		public Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ResourceOptionManager<ResourceOption, ResourceOptionCollection> ResourceOptionManager { get { return _ResourceOptionManager; } private set { _ResourceOptionManager = value; } }

		private Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ActionOptionManager<ActionOption, ActionOptionCollection> _ActionOptionManager;
		public Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ActionOptionManager<ActionOption, ActionOptionCollection> ActionOptionManager { get { return _ActionOptionManager; } private set { _ActionOptionManager = value; } }

		private Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.AuthorizationContextManager<AuthorizationContext, AuthorizationContextCollection> _AuthorizationContextManager;
		public Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.AuthorizationContextManager<AuthorizationContext, AuthorizationContextCollection> AuthorizationContextManager { get { return _AuthorizationContextManager; } private set { _AuthorizationContextManager = value; } }

		private Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ClaimManager<Claim, ClaimCollection> _ClaimManager;
		public Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ClaimManager<Claim, ClaimCollection> ClaimManager { get { return _ClaimManager; } private set { _ClaimManager = value; } }

		private Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.FilterContextManager<FilterContext, FilterContextCollection> _FilterContextManager;
		public Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.FilterContextManager<FilterContext, FilterContextCollection> FilterContextManager { get { return _FilterContextManager; } private set { _FilterContextManager = value; } }

		#endregion
		#region Constructors

		/// <summary>
		/// ConfigModel here resolves to this namespace, so the base receives the ResourceFactory
		/// defined beside this class. The base constructor runs before Initialize, so no manager
		/// exists while it runs.
		/// </summary>
		public EntityFacade() : base(ConfigModel.ResourceFactory.Current)
		{
			// Runs once per facade, because it is private and called only from this constructor.
			this.Initialize();
		}

		#endregion
		#region Methods

		private void Initialize()
		{
			// Each manager receives this same facade instance as its only argument, so all seven
			// share it.
			this.UserConfigurationManager = new Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.UserConfigurationManager<UserConfiguration, UserConfigurationCollection>(this);
			this.ServerConnectionManager = new Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ServerConnectionManager<ServerConnection, ServerConnectionCollection>(this);
			this.ResourceOptionManager = new Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ResourceOptionManager<ResourceOption, ResourceOptionCollection>(this);
			this.ActionOptionManager = new Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ActionOptionManager<ActionOption, ActionOptionCollection>(this);
			this.AuthorizationContextManager = new Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.AuthorizationContextManager<AuthorizationContext, AuthorizationContextCollection>(this);
			this.ClaimManager = new Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.ClaimManager<Claim, ClaimCollection>(this);
			// None of these lines reads another manager property, so their order makes no
			// difference within this class.
			this.FilterContextManager = new Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers.FilterContextManager<FilterContext, FilterContextCollection>(this);
		}

		#endregion
	}
}
