using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents a connection to a server: the database of a local connection or the web service
	/// of a remote one, with the token that the web service takes.
	/// </summary>
	public class ServerConnection : ServiceDataRowBase, IServerConnection
	{
		#region Properties

		/// <summary>Gets or sets the access token sent to the web service.</summary>
		public string AccessToken { get; set; }
		/// <summary>Gets or sets the address of the authorization server.</summary>
		public string AuthorizationServer { get; set; }
		/// <summary>Gets or sets the connection type.</summary>
		public ConnectionType ConnectionTypeId { get; set; }
		/// <summary>Gets or sets the database name.</summary>
		public string DataSource { get; set; }
		/// <summary>Gets or sets a value indicating whether the connection is enabled.</summary>
		public bool IsEnabled { get; set; }
		/// <summary>Gets or sets a value indicating whether the connection is loaded.</summary>
		public bool IsLoaded { get; set; }
		/// <summary>Gets or sets the connection name.</summary>
		public string Name { get; set; }
		/// <summary>Gets or sets the database password.</summary>
		public string Password { get; set; }
		/// <summary>Gets or sets the database provider.</summary>
		public string Provider { get; set; }
		/// <summary>Gets or sets the database server address.</summary>
		public string ServerAddress { get; set; }
		/// <summary>Gets or sets the connection identifier.</summary>
		public int? ServerConnectionId { get; set; }
		/// <summary>Gets or sets the web service address.</summary>
		public string ServerRemoteAddress { get; set; }
		/// <summary>Gets or sets the type of the access token.</summary>
		public string TokenType { get; set; }
		/// <summary>Gets or sets the identifier of the user configuration.</summary>
		public int UserConfigurationId { get; set; }
		/// <summary>Gets or sets the database user.</summary>
		public string UserId { get; set; }
		/// <summary>Gets or sets the related user configuration.</summary>
		public UserConfiguration UserConfiguration { get; set; }

		/// <summary>Gets a value that indicates whether the connection has unsaved changes.</summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.DataRowStateIsDirty(this); }
		}

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the ServerConnection class.</summary>
		public ServerConnection()
		{
		}
		/// <summary>Initializes a new instance of the ServerConnection class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public ServerConnection(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.Initialize(this);
		}

		#endregion
		#region IServerConnection

		IUserConfiguration IServerConnection.UserConfiguration { get { return this.UserConfiguration; } set { this.UserConfiguration = value as UserConfiguration; } }

		#endregion
	}
}
