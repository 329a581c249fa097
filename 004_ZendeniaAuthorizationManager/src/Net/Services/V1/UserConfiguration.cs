using System.Collections.Generic;
using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents the configuration of a user, with the server connections, as it is stored.
	/// </summary>
	public class UserConfiguration : ServiceDataRowBase, IUserConfiguration
	{
		#region Properties

		/// <summary>Gets or sets the configuration name.</summary>
		public string Name { get; set; }
		/// <summary>Gets or sets a value indicating whether the news are shown at startup.</summary>
		public bool ShowNewsAtStartup { get; set; }
		/// <summary>Gets or sets the page shown at startup.</summary>
		public PageType StartPageId { get; set; }
		/// <summary>Gets or sets the address of the security token service.</summary>
		public string STSAddress { get; set; }
		/// <summary>Gets or sets the client identifier at the security token service.</summary>
		public string STSClientId { get; set; }
		/// <summary>Gets or sets the client secret at the security token service.</summary>
		public string STSClientSecret { get; set; }
		/// <summary>Gets or sets the configuration identifier.</summary>
		public int? UserConfigurationId { get; set; }
		/// <summary>Gets or sets the server connections.</summary>
		public ServerConnectionCollection ServerConnections { get; set; }

		/// <summary>Gets a value that indicates whether the configuration or a connection has unsaved changes.</summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.DataRowStateIsDirty(this); }
		}

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the UserConfiguration class.</summary>
		public UserConfiguration()
		{
		}
		/// <summary>Initializes a new instance of the UserConfiguration class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public UserConfiguration(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Initialize(this);
		}

		#endregion
		#region Methods

		/// <summary>Imports the properties of another configuration into this one.</summary>
		/// <param name="item">The configuration to import.</param>
		/// <param name="settings">Settings used when importing.</param>
		public void Import(IUserConfiguration item, CopySettings settings)
		{
			SystemContext.Current.ConfigEntityFacade.UserConfigurationManager.Import(this, item, settings);
		}

		#endregion
		#region IUserConfiguration

		IEnumerable<IServerConnection> IUserConfiguration.ServerConnections { get { return this.ServerConnections; } }
		void IUserConfiguration.SetServerConnections(IDataRowProvider<IServerConnection> items) { this.ServerConnections = items as ServerConnectionCollection; }

		#endregion
	}
}
