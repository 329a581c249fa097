using System.Linq;

namespace Zendenia.AuthorizationManager.Net.Services.V1.ConfigModel
{
	/// <summary>
	/// Holds the user configurations and server connections once they are loaded.
	/// </summary>
	public class EntityCache
	{
		#region Properties

		public ServerConnectionCollection ServerConnectionCache { get; private set; }
		public UserConfigurationCollection UserConfigurationCache { get; private set; }

		#endregion
		#region Methods

		/// <summary>
		/// Forgets every list.
		/// </summary>
		public void Clear()
		{
			this.ServerConnectionCache = null;
			this.UserConfigurationCache = null;
		}
		/// <summary>
		/// Keeps the list unless one is kept already; refresh replaces it.
		/// </summary>
		public void LoadServerConnectionCache(ServerConnectionCollection item, bool refresh)
		{
			if (this.ServerConnectionCache == null || refresh)
				this.ServerConnectionCache = item;
		}
		public void LoadUserConfigurationCache(UserConfigurationCollection item, bool refresh)
		{
			if (this.UserConfigurationCache == null || refresh)
				this.UserConfigurationCache = item;
		}
		/// <summary>
		/// Returns the kept item of the identifier, or null.
		/// </summary>
		public ServerConnection FindServerConnection(int serverConnectionId)
		{
			return this.ServerConnectionCache?.FirstOrDefault(o => o.ServerConnectionId == serverConnectionId);
		}
		public UserConfiguration FindUserConfiguration(int userConfigurationId)
		{
			return this.UserConfigurationCache?.FirstOrDefault(o => o.UserConfigurationId == userConfigurationId);
		}

		#endregion
	}
}
