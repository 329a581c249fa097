/*
 * Holds one server connection's settings as a service data row. These are the connection type,
 * address, provider, data source, credentials, token details, enabled and loaded flags, and the
 * owning user configuration's id. Everything beyond storage is delegated to the
 * ServerConnectionManager reached through SystemContext.Current.ConfigEntityFacade: default
 * values, dirty checks, loading, copying, importing and validation. That context must therefore be
 * available before those members, or the defaulting constructor, are used. The public properties
 * and the explicit IServerConnection members read and write the same backing fields, so both views
 * share one state. The UserConfiguration property links the row to its parent object.
 */
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;

namespace Zendenia.LogManager.Net.Services.V1
{
	/// <summary>Represents a data row that holds the properties of a server connection.</summary>
	public class ServerConnection :
		Zendenia.Data.ServiceDataRowBase,
		Zendenia.LogManager.Data.IServerConnection
	{
#region Private Members

		/// <summary>
		/// These backing fields are shared by the public properties and the explicit interface
		/// members. No setter validates its value or records a change; IsDirty asks the manager
		/// instead.
		/// </summary>
		private string _AccessToken;
		private string _AuthorizationServer;
		private Zendenia.LogManager.Data.ConnectionType _ConnectionTypeId;
		private string _DataSource;
		private bool _IsEnabled;
		private bool _IsLoaded;
		private string _Name;
		private string _Password;
		private string _Provider;
		private string _ServerAddress;
		/// <summary>
		/// Nullable, so a row may carry no id at all. UserConfigurationId, by contrast, is a plain
		/// int and reads 0 until it is set.
		/// </summary>
		private int? _ServerConnectionId;
		private string _TokenType;
		/// <summary>
		/// This id and the UserConfiguration reference are kept apart. Setting one does not update
		/// the other.
		/// </summary>
		private int _UserConfigurationId;
		private string _UserId;

#endregion
#region Public Interface

		/// <summary>Gets or sets the value of the AccessToken property.</summary>
		public string AccessToken
		{
			get { return _AccessToken; }
			set { _AccessToken = value; }
		}

		/// <summary>Gets or sets the value of the AuthorizationServer property.</summary>
		public string AuthorizationServer
		{
			get { return _AuthorizationServer; }
			set { _AuthorizationServer = value; }
		}

		/// <summary>Gets or sets the value of the ConnectionTypeId property.</summary>
		public Zendenia.LogManager.Data.ConnectionType ConnectionTypeId
		{
			get { return _ConnectionTypeId; }
			set { _ConnectionTypeId = value; }
		}

		/// <summary>Gets or sets the value of the DataSource property.</summary>
		public string DataSource
		{
			get { return _DataSource; }
			set { _DataSource = value; }
		}

		/// <summary>Gets or sets the value of the IsEnabled property.</summary>
		public bool IsEnabled
		{
			get { return _IsEnabled; }
			set { _IsEnabled = value; }
		}

		/// <summary>Gets or sets the value of the IsLoaded property.</summary>
		public bool IsLoaded
		{
			// Only stored here. Nothing in this class sets the flag on its own.
			get { return _IsLoaded; }
			set { _IsLoaded = value; }
		}

		/// <summary>Gets or sets the value of the Name property.</summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>Gets or sets the value of the Password property.</summary>
		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}

		/// <summary>Gets or sets the value of the Provider property.</summary>
		public string Provider
		{
			get { return _Provider; }
			set { _Provider = value; }
		}

		/// <summary>Gets or sets the value of the ServerAddress property.</summary>
		public string ServerAddress
		{
			get { return _ServerAddress; }
			set { _ServerAddress = value; }
		}

		/// <summary>Gets or sets the value of the ServerConnectionId property.</summary>
		public int? ServerConnectionId
		{
			get { return _ServerConnectionId; }
			set { _ServerConnectionId = value; }
		}

		/// <summary>Gets or sets the value of the TokenType property.</summary>
		public string TokenType
		{
			get { return _TokenType; }
			set { _TokenType = value; }
		}

		/// <summary>Gets or sets the value of the UserConfigurationId property.</summary>
		public int UserConfigurationId
		{
			get { return _UserConfigurationId; }
			set { _UserConfigurationId = value; }
		}

		/// <summary>Gets or sets the value of the UserId property.</summary>
		public string UserId
		{
			get { return _UserId; }
			set { _UserId = value; }
		}

		/// <summary>Initializes a new instance of the object.</summary>
		public ServerConnection()
		{
		}
		/// <summary>Initializes a new instance of the object.</summary>
		/// <param name="initializeDefaultValues">A boolean value indicating whether default values should be initialized or not.</param>
		public ServerConnection(bool initializeDefaultValues) : this(initializeDefaultValues, null)
		{
		}
		/// <summary>Initializes a new instance of the object.</summary>
		/// <param name="initializeDefaultValues">A boolean value indicating whether default values should be initialized or not.</param>
		/// <param name="dataRowState">The data row state.</param>
		public ServerConnection(bool initializeDefaultValues, Zendenia.Data.DataRowState? dataRowState) : base(dataRowState)
		{
			// Defaults are applied only on request, and only after the base constructor has
			// received dataRowState. The one-argument constructor forwards a null state.
			if (initializeDefaultValues)
				SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.InitializeDefaultValues(this);
		}

		/// <summary>Determines whether any field of the instance is dirty.</summary>
		protected override bool IsDirty { get { return SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.IsDirty(this); } }

		/// <summary>Gets an instance of the UserConfiguration related to this instance.</summary>
		public UserConfiguration UserConfiguration { get; set; }

		/// <summary>Loads the instance with the specified value in the specified column.</summary>
		/// <param name="fieldId">The column to search within.</param>
		/// <param name="value">The value to match within the column.</param>
		/// <param name="cascade">A boolean value indicating whether related instances should be loaded or not.</param>
		public void LoadInstanceField(Zendenia.LogManager.Data.Fields.ServerConnectionField fieldId, object value, bool cascade)
		{
			// Both LoadInstanceField overloads always pass false for the manager's last two
			// parameters. They differ only in naming the column by enum or by string.
			SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.LoadInstanceField(this, fieldId, value, cascade, false, false);
		}
		/// <summary>Loads the instance with the specified value in the specified column.</summary>
		/// <param name="fieldName">The name of the column to search within.</param>
		/// <param name="value">The value to match within the column.</param>
		/// <param name="cascade">A boolean value indicating whether related instances should be loaded or not.</param>
		public void LoadInstanceField(string fieldName, object value, bool cascade)
		{
			// Uses the same call as the enum overload, with the column given by name.
			SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.LoadInstanceField(this, fieldName, value, cascade, false, false);
		}

		/// <summary>Copies the instance.</summary>		
		/// <returns>A <see cref="ServerConnection"></see> containing copied values.</returns>
		public ServerConnection Copy()
		{
			// The returned instance is built by the manager, so how deep the copy goes is decided
			// there.
			return SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.Copy(this);
		}
		/// <summary>Copies the instance using the specified copy settings.</summary>
		/// <param name="settings">A <see cref="Zendenia.Data.CopySettings"></see> containing the copy settings.</param>
		/// <returns>A <see cref="ServerConnection"></see> containing copied values.</returns>
		public ServerConnection Copy(Zendenia.Data.CopySettings settings)
		{
			// Lets the manager control which values are copied.
			return SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.Copy(this, settings);
		}
		/// <summary>Imports the values of the specified item to current instance.</summary>
		/// <param name="item">Specifies the source item containing data to import.</param>		
		public void Import(Zendenia.LogManager.Data.IServerConnection item)
		{
			// Works in the opposite direction to Copy: values flow from item into this existing
			// row rather than into a new one.
			SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.Import(this, item);
		}
		/// <summary>Imports the values of the specified item to current instance using the specified copy settings.</summary>
		/// <param name="item">Specifies the source item containing data to import.</param>
		/// <param name="settings">A <see cref="Zendenia.Data.CopySettings"></see> containing the copy settings.</param>
		public void Import(Zendenia.LogManager.Data.IServerConnection item, Zendenia.Data.CopySettings settings)
		{
			// Lets the manager control which values are imported.
			SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.Import(this, item, settings);
		}
		/// <summary>Validates the instance for erroneous data and returns a result.</summary>
		/// <returns>A collection of broken rules. If the collection is empty, the validation succeeds.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			return SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.Validate(this);
		}
		/// <summary>Validates the instance for erroneous data and returns a result.</summary>
		/// <param name="settings">A <see cref="Zendenia.Data.ValidationSettings"></see> containing the validation settings.</param>
		/// <returns>A collection of broken rules. If the collection is empty, the validation succeeds.</returns>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			// Lets the manager control which rules are checked.
			return SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.Validate(this, settings);
		}

		/// <summary>
		/// The explicit interface members below use the same fields as the public properties. A
		/// write through IServerConnection is therefore visible through ServerConnection, and the
		/// reverse.
		/// </summary>
		string Zendenia.LogManager.Data.IServerConnection.AccessToken
		{
			get { return _AccessToken; }
			set { _AccessToken = value; }
		}
		string Zendenia.LogManager.Data.IServerConnection.AuthorizationServer
		{
			get { return _AuthorizationServer; }
			set { _AuthorizationServer = value; }
		}
		Zendenia.LogManager.Data.ConnectionType Zendenia.LogManager.Data.IServerConnection.ConnectionTypeId
		{
			get { return _ConnectionTypeId; }
			set { _ConnectionTypeId = value; }
		}
		string Zendenia.LogManager.Data.IServerConnection.DataSource
		{
			get { return _DataSource; }
			set { _DataSource = value; }
		}
		bool Zendenia.LogManager.Data.IServerConnection.IsEnabled
		{
			get { return _IsEnabled; }
			set { _IsEnabled = value; }
		}
		bool Zendenia.LogManager.Data.IServerConnection.IsLoaded
		{
			get { return _IsLoaded; }
			set { _IsLoaded = value; }
		}
		string Zendenia.LogManager.Data.IServerConnection.Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		string Zendenia.LogManager.Data.IServerConnection.Password
		{
			get { return _Password; }
			set { _Password = value; }
		}
		string Zendenia.LogManager.Data.IServerConnection.Provider
		{
			get { return _Provider; }
			set { _Provider = value; }
		}
		string Zendenia.LogManager.Data.IServerConnection.ServerAddress
		{
			get { return _ServerAddress; }
			set { _ServerAddress = value; }
		}
		int? Zendenia.LogManager.Data.IServerConnection.ServerConnectionId
		{
			get { return _ServerConnectionId; }
			set { _ServerConnectionId = value; }
		}
		string Zendenia.LogManager.Data.IServerConnection.TokenType
		{
			get { return _TokenType; }
			set { _TokenType = value; }
		}
		int Zendenia.LogManager.Data.IServerConnection.UserConfigurationId
		{
			get { return _UserConfigurationId; }
			set { _UserConfigurationId = value; }
		}
		string Zendenia.LogManager.Data.IServerConnection.UserId
		{
			get { return _UserId; }
			set { _UserId = value; }
		}
		/// <summary>
		/// Bridges the interface's IUserConfiguration to the concrete V1 UserConfiguration
		/// property.
		/// </summary>
		Zendenia.LogManager.Data.IUserConfiguration Zendenia.LogManager.Data.IServerConnection.UserConfiguration
		{
			get { return this.UserConfiguration; }
			// The as cast stores null for any IUserConfiguration that is not this V1
			// UserConfiguration. For example, assigning another implementation clears the link
			// rather than throwing.
			set { this.UserConfiguration = value as UserConfiguration; }
		}

#endregion
	}
}
