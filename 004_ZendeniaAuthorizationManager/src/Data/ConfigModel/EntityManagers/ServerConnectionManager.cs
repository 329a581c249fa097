/*
 * Maps server-connection fields between loose values and the typed entity, and adds helpers for
 * new connections. Besides its own fields, a connection has one parent, its user configuration.
 * LoadInstanceField can carry that parent into the foreign key, and Validate, Initialize and
 * ImportItem hand it to the UserConfigurationManager of the shared GenericEntityFacade. The parent
 * and child names passed on those calls mark where the walk came from, so it does not come back to
 * this manager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers
{
	/// <summary>
	/// Manages server connections: keys, field loading, copying, importing and merging, validation,
	/// initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public partial class ServerConnectionManager<TEntity, TList> : EntityManagerBase<IServerConnection, TEntity, TList, ServerConnectionField>
		where TEntity : IServerConnection
		where TList : IEnumerable<IServerConnection>
	{
		#region Public Methods

		/// <summary>
		/// Gives a new connection of the type its first values: the next free id of the current user
		/// configuration, a name, enabled, and for a local connection the SQL Server provider on this machine.
		/// </summary>
		public void InitializeNewValues(IServerConnection value, ConnectionType connectionType)
		{
			// A null value is ignored and nothing is set.
			if (value == null)
				return;
			// The id is one past the highest id among the current user configuration's
			// connections, so 1, 4 and 2 give 5. Ids without a value are skipped by Max, and with
			// no current configuration, or no connection with an id, the id is 1. It is taken from
			// SystemContext.Current, not from the value's own UserConfiguration.
			value.ServerConnectionId = (SystemContext.Current.UserConfiguration?.ServerConnections.Max(o => o.ServerConnectionId) ?? 0) + 1;
			value.ConnectionTypeId = connectionType;
			value.Name = "** New Server **";
			value.IsEnabled = true;
			// Remote leaves the provider and addresses as they are; every other type, Local
			// included, gets the SqlClient provider and localhost. DataSource is set by neither
			// branch, so IsValid stays false for a new local connection until a data source is
			// filled in.
			switch (connectionType)
			{
				case ConnectionType.Remote:
					break;
				default:
					value.Provider = "System.Data.SqlClient";
					value.ServerAddress = "localhost";
					break;
			}
		}
		/// <summary>
		/// Indicates whether the connection names what its type needs: the web service address of a
		/// remote connection, the provider, server and data source of a local one.
		/// </summary>
		public bool IsValid(IServerConnection value)
		{
			if (value == null)
				return false;
			// Every type other than Remote is checked as local. Whitespace counts as missing, so a
			// Provider of "  " fails.
			switch (value.ConnectionTypeId)
			{
				case ConnectionType.Remote:
					return !string.IsNullOrWhiteSpace(value.ServerRemoteAddress);
				default:
					return !string.IsNullOrWhiteSpace(value.Provider)
						&& !string.IsNullOrWhiteSpace(value.ServerAddress)
						&& !string.IsNullOrWhiteSpace(value.DataSource);
			}
		}
		public override string GetKey(IServerConnection item)
		{
			if (item == null)
				return null;
			if (!item.DataRowStateIsNew && item.ServerConnectionId.HasValue)
				return item.ServerConnectionId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		public override void LoadInstanceField(IServerConnection item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			// Name matching is case-insensitive and unknown names are ignored; the cascade flag
			// matters only for USERCONFIGURATION.
			switch (fieldName.ToUpperInvariant())
			{
				case "ACCESSTOKEN":
					item.AccessToken = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.AccessToken), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSERVER":
					item.AuthorizationServer = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.AuthorizationServer), raisePropertyChanged, updateState);
					break;
				case "CONNECTIONTYPEID":
					// The enum and bool fields skip ValidationManager, and a null value returns
					// with no change or notice. Anything else is unboxed directly, so it must be a
					// boxed ConnectionType or an integer of its underlying type; a string throws
					// InvalidCastException.
					if (value == null)
						return;
					item.ConnectionTypeId = (ConnectionType)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.ConnectionTypeId), raisePropertyChanged, updateState);
					break;
				case "DATASOURCE":
					item.DataSource = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.DataSource), raisePropertyChanged, updateState);
					break;
				case "ISENABLED":
					if (value == null)
						return;
					// Only a boxed bool is accepted; "true" as text throws InvalidCastException.
					item.IsEnabled = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.IsEnabled), raisePropertyChanged, updateState);
					break;
				case "ISLOADED":
					if (value == null)
						return;
					item.IsLoaded = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.IsLoaded), raisePropertyChanged, updateState);
					break;
				case "NAME":
					item.Name = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.Name), raisePropertyChanged, updateState);
					break;
				case "PASSWORD":
					item.Password = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.Password), raisePropertyChanged, updateState);
					break;
				case "PROVIDER":
					item.Provider = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.Provider), raisePropertyChanged, updateState);
					break;
				case "SERVERADDRESS":
					item.ServerAddress = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.ServerAddress), raisePropertyChanged, updateState);
					break;
				case "SERVERCONNECTIONID":
					item.ServerConnectionId = (int?)ValidationManager.GetValidInt32(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.ServerConnectionId), raisePropertyChanged, updateState);
					break;
				case "SERVERREMOTEADDRESS":
					item.ServerRemoteAddress = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.ServerRemoteAddress), raisePropertyChanged, updateState);
					break;
				case "TOKENTYPE":
					item.TokenType = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.TokenType), raisePropertyChanged, updateState);
					break;
				case "USERCONFIGURATIONID":
					// UserConfigurationId is a plain int, so when GetValidInt32 yields null the
					// field keeps its value and no notice is sent.
					var userConfigurationId = (int?)ValidationManager.GetValidInt32(value, null, null);
					if (userConfigurationId == null)
						return;
					item.UserConfigurationId = userConfigurationId.Value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.UserConfigurationId), raisePropertyChanged, updateState);
					break;
				case "USERID":
					item.UserId = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.UserId), raisePropertyChanged, updateState);
					break;
				case "USERCONFIGURATION":
					// The as cast turns anything but an IUserConfiguration, null included, into
					// null, which clears the reference.
					item.UserConfiguration = value as IUserConfiguration;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IServerConnection.UserConfiguration), raisePropertyChanged, updateState);
					// With cascade, the foreign key follows the parent through a recursive call
					// under "UserConfigurationId", which upper-casing matches. A parent with id 7
					// sets UserConfigurationId to 7, with its own notice. Without cascade, or when
					// the parent has no id, the foreign key keeps its old value.
					if (cascade && item.UserConfiguration?.UserConfigurationId != null)
						this.LoadInstanceField(item, "UserConfigurationId", item.UserConfiguration.UserConfigurationId, cascade, raisePropertyChanged, updateState);
					break;
			}
		}
		/// <summary>
		/// Returns an empty collection for null and normalizes the text properties in place under
		/// ValidateProperties. No rule of its own is added, so any broken rule comes from the
		/// parent.
		/// </summary>
		public override BrokenRuleCollection Validate(IServerConnection value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.AccessToken = ValidationManager.GetValidString(value.AccessToken, false, null);
				value.AuthorizationServer = ValidationManager.GetValidString(value.AuthorizationServer, false, null);
				value.DataSource = ValidationManager.GetValidString(value.DataSource, false, null);
				value.Name = ValidationManager.GetValidString(value.Name, false, null);
				value.Password = ValidationManager.GetValidString(value.Password, false, null);
				value.Provider = ValidationManager.GetValidString(value.Provider, false, null);
				value.ServerAddress = ValidationManager.GetValidString(value.ServerAddress, false, null);
				value.ServerRemoteAddress = ValidationManager.GetValidString(value.ServerRemoteAddress, false, null);
				value.TokenType = ValidationManager.GetValidString(value.TokenType, false, null);
				value.UserId = ValidationManager.GetValidString(value.UserId, false, null);
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// A parent is validated without its children, which would come back to this item.
			if (settings.ValidateParents)
			{
				// Only ValidateProperties is carried over, and ValidateParents stays on, so the
				// parent is asked to validate its own parents too. The caller's other settings
				// stay at their defaults.
				var parentSettings = new ValidationSettings { ValidateProperties = settings.ValidateProperties, ValidateParents = true };
				// The parent's broken rules are merged into this result, the only source of rules
				// here.
				result.Import(facade.UserConfigurationManager.Validate(value.UserConfiguration, parentSettings));
			}
			return result;
		}

		#endregion
		#region Internal Methods

		internal override void Initialize(IServerConnection value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			// Reset puts each included field back to a neutral value: text to string.Empty, the
			// type to Local, both flags to false, the foreign key to 0 and the id to null.
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.AccessToken)))
						value.AccessToken = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.AuthorizationServer)))
						value.AuthorizationServer = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IServerConnection.ConnectionTypeId)))
						value.ConnectionTypeId = ConnectionType.Local;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.DataSource)))
						value.DataSource = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IServerConnection.IsEnabled)))
						value.IsEnabled = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IServerConnection.IsLoaded)))
						value.IsLoaded = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.Name)))
						value.Name = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.Password)))
						value.Password = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.Provider)))
						value.Provider = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.ServerAddress)))
						value.ServerAddress = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int32, nameof(IServerConnection.ServerConnectionId)))
						value.ServerConnectionId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.ServerRemoteAddress)))
						value.ServerRemoteAddress = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.TokenType)))
						value.TokenType = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IServerConnection.UserConfigurationId)))
						value.UserConfigurationId = 0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IServerConnection.UserId)))
						value.UserId = string.Empty;
					break;
				case FieldInitializeOption.Validate:
					this.Validate(value);
					break;
			}
			if (settings.ClearBusinessRules)
				(value as IBusinessRulesProvider)?.BusinessRules.Clear();
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// Include initializes the parent with the same settings, passing "ServerConnection" as
			// child. That step is skipped when this call came from the UserConfiguration side, so
			// the two managers do not call each other in a loop. Remove drops the reference but
			// leaves UserConfigurationId as it was.
			switch (settings.ParentInitializeOption)
			{
				case RelationFieldInitializeOption.Include:
					if (parent != "UserConfiguration")
						facade.UserConfigurationManager.Initialize(value.UserConfiguration, settings, string.Empty, "ServerConnection");
					break;
				case RelationFieldInitializeOption.Remove:
					value.UserConfiguration = null;
					break;
			}
		}

		#endregion
		#region Protected Members

		protected override IResourceFactory ResourceFactory
		{
			get { return this.EntityFacadeManager.ResourceFactory; }
		}

		protected override void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
		{
			var target = destination as IServerConnection;
			var item = source as IServerConnection;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.ServerConnectionId = item.ServerConnectionId;
			}
			// The non-key group includes UserConfigurationId, so the foreign key is copied even
			// when ParentOption is None.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.AccessToken = item.AccessToken;
				target.AuthorizationServer = item.AuthorizationServer;
				target.ConnectionTypeId = item.ConnectionTypeId;
				target.DataSource = item.DataSource;
				target.IsEnabled = item.IsEnabled;
				target.IsLoaded = item.IsLoaded;
				target.Name = item.Name;
				target.Password = item.Password;
				target.Provider = item.Provider;
				target.ServerAddress = item.ServerAddress;
				target.ServerRemoteAddress = item.ServerRemoteAddress;
				target.TokenType = item.TokenType;
				target.UserConfigurationId = item.UserConfigurationId;
				target.UserId = item.UserId;
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// Any ParentOption other than None merges the parent. An existing target parent is
			// imported into; otherwise the source's parent is copied over; if both are null
			// nothing happens. This is skipped when the call came from UserConfigurationManager,
			// and string.Empty with "ServerConnection" tells that manager the call came from
			// below.
			if (copySettings.ParentOption != MergeOption.None)
			{
				if (parent != "UserConfiguration")
				{
					if (target.UserConfiguration != null)
						facade.UserConfigurationManager.Import(target.UserConfiguration, item.UserConfiguration, copySettings, string.Empty, "ServerConnection");
					else if (item.UserConfiguration != null)
						target.UserConfiguration = facade.UserConfigurationManager.Copy(item.UserConfiguration, copySettings, string.Empty, "ServerConnection");
				}
			}
			// The row context is set last, after the parent handling.
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// Assigned only by the constructor; used both for the resource factory and for
		/// GenericEntityFacade.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ServerConnectionManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public ServerConnectionManager(IEntityFacadeManager entityFacadeManager)
			: base("ServerConnection")
		{
			// Not null-checked; a null facade fails at the first ResourceFactory read or parent
			// access.
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
