using Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers;

namespace Zendenia.AuthorizationManager.Net.Services.V1.ConfigModel
{
	/// <summary>
	/// Gives the entity managers of the user configuration, the server connections and the user list filter.
	/// </summary>
	public sealed class EntityFacade : Zendenia.AuthorizationManager.Data.ConfigModel.EntityFacadeBase
	{
		#region Entity Managers

		public FilterContextManager<FilterContext, FilterContextCollection> FilterContextManager { get; private set; }
		public ServerConnectionManager<ServerConnection, ServerConnectionCollection> ServerConnectionManager { get; private set; }
		public UserConfigurationManager<UserConfiguration, UserConfigurationCollection> UserConfigurationManager { get; private set; }

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the EntityFacade class.</summary>
		public EntityFacade() : base(ResourceManager.Current)
		{
			this.FilterContextManager = new FilterContextManager<FilterContext, FilterContextCollection>(this);
			this.ServerConnectionManager = new ServerConnectionManager<ServerConnection, ServerConnectionCollection>(this);
			this.UserConfigurationManager = new UserConfigurationManager<UserConfiguration, UserConfigurationCollection>(this);
		}

		#endregion
	}
}
