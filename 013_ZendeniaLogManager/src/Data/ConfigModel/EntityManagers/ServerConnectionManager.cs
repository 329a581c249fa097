/*
 * Provides the operations the program performs on server connection entities: new-entity setup,
 * validity rules, token retrieval for remote access, change acceptance, setting fields by name,
 * copy and import between entities and lists, and busy, dirty and validation checks. Its only
 * state is the facade given to the constructor, which creates new entities and collections and
 * supplies the UserConfiguration manager. Most operations cascade to a connection's parent
 * UserConfiguration through that manager. Copy always builds a blank entity and fills it through
 * Import. List import either updates existing items matched by GetKey or appends filtered copies,
 * and carries deleted keys and row counts across.
 */
namespace Zendenia.LogManager.Data.ConfigModel.EntityManagers
{
	#region Imports

	using Zendenia.Business;
	using Zendenia.Collections;
	using Zendenia.Data;
	using Zendenia.LogManager.Data.ConfigModel;
	using Zendenia.LogManager.Data.Fields;
	using Zendenia.Security;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Threading.Tasks;

	#endregion

	public class ServerConnectionManager<TEntity, TList>
		where TEntity : IServerConnection
		where TList : IEnumerable<IServerConnection>
	{
		#region Methods

		/// <summary>
		/// Sets a new connection's type, placeholder name and enabled flag. Remote access
		/// connections get nothing more; every other type also gets a provider name and a local
		/// server address. Fields not set here keep whatever values they already hold.
		/// </summary>
		public void InitializeNewValues(IServerConnection value, ConnectionType connectionType)
		{
			if (value == null)
				return;
			value.ConnectionTypeId = connectionType;
			value.Name = "** New Server **";
			value.IsEnabled = true;
			switch (connectionType)
			{
				case ConnectionType.RemoteAccess:
					break;
				default:
					value.Provider = "System.Data.SqlClient";
					value.ServerAddress = "localhost";
					break;
			}
		}

		/// <summary>
		/// Remote access needs only a non-blank ServerAddress. Other types need Provider,
		/// ServerAddress and DataSource all non-blank. For example, a NetworkSqlServer connection
		/// set up by InitializeNewValues has a provider and address but no DataSource, so it stays
		/// invalid until DataSource is filled in.
		/// </summary>
		public bool IsValid(IServerConnection value)
		{
			if (value == null)
				return false;
			switch (value.ConnectionTypeId)
			{
				case ConnectionType.RemoteAccess:
					if (String.IsNullOrWhiteSpace(value.ServerAddress))
						return false;
					return true;
				default:
					if (String.IsNullOrWhiteSpace(value.Provider))
						return false;
					if (String.IsNullOrWhiteSpace(value.ServerAddress))
						return false;
					if (String.IsNullOrWhiteSpace(value.DataSource))
						return false;
					return true;
			}
		}
		/// <summary>
		/// Only remote access connections with an authorization server request a token, using a
		/// resource-owner password grant with UserId and Password. Any error throws before either
		/// token field is written, so a previously stored token survives a failed request. Because
		/// of ConfigureAwait(false), the token fields may be assigned on a thread-pool thread
		/// rather than the caller's context.
		/// </summary>
		public async System.Threading.Tasks.Task LoadTokenAsync(IServerConnection value)
		{
			if (value != null)
			{
				if (value.ConnectionTypeId == ConnectionType.RemoteAccess)
				{
					if (!String.IsNullOrWhiteSpace(value.AuthorizationServer))
					{
						var client = Zendenia.SystemContext.Current.AuthenticationManager.GetAuthenticationClient(value.AuthorizationServer);
						var response = await client.RequestResourceOwnerPasswordAsync(value.UserId, value.Password).ConfigureAwait(false);
						if (response.IsHttpError)
							throw new Zendenia.Net.HttpException(response.HttpErrorReason, response.HttpErrorStatusCode);
						if (response.IsError)
							throw new Zendenia.Net.HttpException(response.Error);
						value.AccessToken = response.AccessToken;
						value.TokenType = response.TokenType;
					}
				}
			}
		}

		/// <summary>
		/// A deleted entity keeps its Deleted state and only loses its context. A dirty entity
		/// becomes Unchanged and then cascades to its UserConfiguration. When DataRowStateIsDirty
		/// is false the method returns early, so the UserConfiguration is not visited.
		/// </summary>
		public void AcceptChanges(IServerConnection value)
		{
			if (value == null)
				return;
			if (value.DataRowStateIsDeleted)
				value.SetDataRowContext(null, DataRowState.Deleted);
			else
			{
				if (!value.DataRowStateIsDirty)
					return;
				value.SetDataRowContext(null, DataRowState.Unchanged);
				if (value.UserConfiguration != null)
					EntityFacadeManager.GenericEntityFacade.UserConfigurationManager.AcceptChanges(value.UserConfiguration);
			}
		}
		/// <summary>
		/// The collection's recorded deleted keys are cleared before the items are accepted, so
		/// IsDirty on the list stops reporting those deletions.
		/// </summary>
		public void AcceptChanges(IEnumerable<IServerConnection> value)
		{
			if (value == null)
				return;
			if (value is IListContextProvider)
				((IListContextProvider)value).DeletedItemKeys.Clear();
			foreach (var item in value)
				this.AcceptChanges(item);
		}
		/// <summary>
		/// Applies the same field name, value and flags to every item; a null list does nothing.
		/// </summary>
		public void LoadInstanceField(IEnumerable<IServerConnection> items, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (items == null)
				return;
			foreach (var item in items)
				this.LoadInstanceField(item, fieldName, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// The enum name is passed as a string, and the string overload matches it without regard
		/// to case.
		/// </summary>
		public void LoadInstanceField(IServerConnection item, ServerConnectionField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			LoadInstanceField(item, fieldId.ToString(), value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Field names are upper-cased with the invariant culture, so "accessToken" and
		/// "ACCESSTOKEN" reach the same case, and an unknown name changes nothing. String fields
		/// pass through GetValidString first. The non-nullable fields ConnectionTypeId, IsEnabled,
		/// IsLoaded and UserConfigurationId return early on a null value, without setting the field
		/// or raising a change notification.
		/// </summary>
		public void LoadInstanceField(IServerConnection item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null)
				return;
			if (fieldName == null)
				return;
			switch (fieldName?.ToUpperInvariant())
			{
				case "ACCESSTOKEN":
					#region AccessToken

					value = Zendenia.Business.ValidationManager.GetValidString(value);
					item.AccessToken = value as string;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("AccessToken", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "AUTHORIZATIONSERVER":
					#region AuthorizationServer

					value = Zendenia.Business.ValidationManager.GetValidString(value);
					item.AuthorizationServer = value as string;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("AuthorizationServer", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "CONNECTIONTYPEID":
					#region ConnectionTypeId

					if (value == null)
						return;
					// This is an unboxing cast, so value must hold a ConnectionType or its
					// underlying integer type, or an InvalidCastException is thrown.
					item.ConnectionTypeId = (ConnectionType)value;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("ConnectionTypeId", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "DATASOURCE":
					#region DataSource

					value = Zendenia.Business.ValidationManager.GetValidString(value);
					item.DataSource = value as string;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("DataSource", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "ISENABLED":
					#region IsEnabled

					if (value == null)
						return;
					// This is an unboxing cast, so value must be a boxed bool.
					item.IsEnabled = (bool)value;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("IsEnabled", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "ISLOADED":
					#region IsLoaded

					if (value == null)
						return;
					item.IsLoaded = (bool)value;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("IsLoaded", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "NAME":
					#region Name

					value = Zendenia.Business.ValidationManager.GetValidString(value);
					item.Name = value as string;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("Name", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "PASSWORD":
					#region Password

					value = Zendenia.Business.ValidationManager.GetValidString(value);
					item.Password = value as string;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("Password", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "PROVIDER":
					#region Provider

					value = Zendenia.Business.ValidationManager.GetValidString(value);
					item.Provider = value as string;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("Provider", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "SERVERADDRESS":
					#region ServerAddress

					value = Zendenia.Business.ValidationManager.GetValidString(value);
					item.ServerAddress = value as string;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("ServerAddress", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "SERVERCONNECTIONID":
					#region ServerConnectionId

					value = Zendenia.Business.ValidationManager.GetValidInt32(value);
					item.ServerConnectionId = (int?)value;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("ServerConnectionId", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "TOKENTYPE":
					#region TokenType

					value = Zendenia.Business.ValidationManager.GetValidString(value);
					item.TokenType = value as string;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("TokenType", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "USERCONFIGURATIONID":
					#region UserConfigurationId

					if (value == null)
						return;
					value = Zendenia.Business.ValidationManager.GetValidInt32(value);
					item.UserConfigurationId = (int)value;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("UserConfigurationId", raisePropertyChanged, updateState);
					}
					// When cascading, a loaded UserConfiguration whose id no longer matches the
					// new key is dropped. For example, changing the key from 5 to 7 while
					// UserConfiguration 5 is attached sets UserConfiguration to null.
					if (cascade)
					{
						if (item.UserConfiguration != null)
						{
							if (item.UserConfiguration.UserConfigurationId != item.UserConfigurationId)
								item.UserConfiguration = null;
						}
					}

					#endregion
					break;
				case "USERID":
					#region UserId

					value = Zendenia.Business.ValidationManager.GetValidString(value);
					item.UserId = value as string;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("UserId", raisePropertyChanged, updateState);
					}

					#endregion
					break;
				case "USERCONFIGURATION":
					#region UserConfiguration

					item.UserConfiguration = value as IUserConfiguration;
					if (raisePropertyChanged)
					{
						var entity = item as Zendenia.Business.IOnPropertyChanged;
						if (entity != null)
							entity.OnPropertyChanged("UserConfiguration", raisePropertyChanged, updateState);
					}
					// This is the reverse cascade: attaching a parent that has an id copies that
					// id into UserConfigurationId through a recursive call. If the parent id is 7
					// and the key is 5, the recursive call sets the key to 7. Its own cascade then
					// finds 7 equal to 7 and keeps the parent, so the recursion stops after one
					// step.
					if (cascade)
					{
						if (item.UserConfiguration != null)
						{
							if (item.UserConfiguration.UserConfigurationId.HasValue && item.UserConfiguration.UserConfigurationId.Value != item.UserConfigurationId)
								LoadInstanceField(item, "UserConfigurationId", item.UserConfiguration.UserConfigurationId, cascade, raisePropertyChanged, updateState);
						}
					}

					#endregion
					break;
			}
		}

		public TEntity Copy(IServerConnection value)
		{
			return Copy(value, null, String.Empty);
		}
		public TEntity Copy(IServerConnection value, CopySettings copySettings)
		{
			return Copy(value, copySettings, String.Empty);
		}
		/// <summary>
		/// Items that fail the RowFilter return default rather than throwing. The parent argument
		/// names the entity that started the copy and is used by Import to avoid copying back into
		/// that entity.
		/// </summary>
		internal TEntity Copy(IServerConnection value, CopySettings copySettings, string parent)
		{
			if (copySettings == null)
				copySettings = new CopySettings();
			if (!DataRowContextManager.IsValid(value, copySettings.RowFilter))
				return default(TEntity);
			var result = (TEntity)EntityFacadeManager.ResourceManager.CreateServerConnection(null);
			if (result == null)
				return default(TEntity);
			Import(result, value, copySettings, parent);
			return result;
		}

		public TList Copy(IEnumerable<IServerConnection> value)
		{
			return Copy(value, null, String.Empty);
		}
		public TList Copy(IEnumerable<IServerConnection> value, CopySettings copySettings)
		{
			return Copy(value, copySettings, String.Empty);
		}
		/// <summary>
		/// copySettings may still be null here; the list Import replaces a null value with
		/// defaults.
		/// </summary>
		internal TList Copy(IEnumerable<IServerConnection> value, CopySettings copySettings, string parent)
		{
			var result = (TList)EntityFacadeManager.ResourceManager.CreateServerConnectionCollection();
			this.Import(result, value, copySettings, parent);
			return result;
		}

		/// <summary>
		/// A persisted item is keyed by its ServerConnectionId, and any temporary key on it is
		/// cleared. A new item gets a "New:" plus GUID key once, and later calls return the same
		/// key. The item is modified as a side effect.
		/// </summary>
		public string GetKey(IServerConnection item)
		{
			if (item != null)
			{
				if (!item.DataRowStateIsNew)
				{
					item.DataRowContextKey = null;
					return item.ServerConnectionId.ToString();
				}
				if (String.IsNullOrWhiteSpace(item.DataRowContextKey))
					item.DataRowContextKey = "New:" + Guid.NewGuid().ToString();
				return item.DataRowContextKey;
			}
			return null;
		}
		public string GetKey(int serverConnectionId)
		{
			return serverConnectionId.ToString(CultureInfo.InvariantCulture);
		}

		public void Import(TEntity destination, IServerConnection source)
		{
			Import(destination, source, null, String.Empty);
		}
		public void Import(TEntity destination, IServerConnection source, CopySettings copySettings)
		{
			Import(destination, source, copySettings, String.Empty);
		}
		/// <summary>
		/// Primary-key and non-key fields are copied independently according to the FieldCopyOption
		/// flags. For the parent, an existing destination UserConfiguration is imported into.
		/// Otherwise the source's UserConfiguration is copied, unless this import was started from
		/// UserConfiguration. Passing "ServerConnection" down stops the two managers from copying
		/// each other endlessly.
		/// </summary>
		internal void Import(TEntity destination, IServerConnection source, CopySettings copySettings, string parent)
		{
			if (destination == null)
				return;
			if (source == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			if ((copySettings.FieldCopyOption & FieldCopyOptions.PrimaryKeys) != FieldCopyOptions.None)
			{
				destination.ServerConnectionId = source.ServerConnectionId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.NonPrimaryKeys) != FieldCopyOptions.None)
			{
				destination.AccessToken = source.AccessToken;
				destination.AuthorizationServer = source.AuthorizationServer;
				destination.ConnectionTypeId = source.ConnectionTypeId;
				destination.DataSource = source.DataSource;
				destination.IsEnabled = source.IsEnabled;
				destination.IsLoaded = source.IsLoaded;
				destination.Name = source.Name;
				destination.Password = source.Password;
				destination.Provider = source.Provider;
				destination.ServerAddress = source.ServerAddress;
				destination.TokenType = source.TokenType;
				destination.UserConfigurationId = source.UserConfigurationId;
				destination.UserId = source.UserId;
			}
			switch (copySettings.ChildrenOption)
			{
				case MergeOption.None:
					break;
			}
			switch (copySettings.ParentOption)
			{
				case MergeOption.None:
					break;
				default:
					if (destination.UserConfiguration != null)
						EntityFacadeManager.GenericEntityFacade.UserConfigurationManager.Import(destination.UserConfiguration, source.UserConfiguration, copySettings, "ServerConnection");
					else if (source.UserConfiguration != null && parent != "UserConfiguration")
						destination.UserConfiguration = EntityFacadeManager.GenericEntityFacade.UserConfigurationManager.Copy(source.UserConfiguration, copySettings, "ServerConnection");
					break;
			}
			if (copySettings.IncludeDataRowContext)
			{
				// GetKey is called for its side effect: it gives a new source its temporary key
				// before that context is transferred to the destination.
				if (source.DataRowStateIsNew)
					GetKey(source);
				destination.SetDataRowContext(source, copySettings.DataRowState);
			}
			else if (copySettings.DataRowState != null)
				destination.SetDataRowContext(null, copySettings.DataRowState);
		}
		public void Import(TList destination, IEnumerable<IServerConnection> source)
		{
			Import(destination, source, null, String.Empty);
		}
		public void Import(TList destination, IEnumerable<IServerConnection> source, CopySettings copySettings)
		{
			Import(destination, source, copySettings, String.Empty);
		}
		/// <summary>
		/// The items are imported first, and that Import only copies a count from a source
		/// implementing ITotalRowCount. The response's own TotalRowCount is applied afterwards, so
		/// it always wins when present.
		/// </summary>
		public void Import(TList destination, FetchListResponse<IServerConnection> source, CopySettings copySettings)
		{
			if (source == null)
				return;
			this.Import(destination, source.Items, copySettings, String.Empty);
			if (source.TotalRowCount != null)
			{
				if (destination is ITotalRowCount)
					((ITotalRowCount)destination).TotalRowCount = (int)source.TotalRowCount;
			}
		}
		/// <summary>
		/// A null or empty source returns before anything changes; Count() enumerates the source
		/// once to check this. An explicit MergeOption.None returns immediately, while null
		/// settings are replaced by defaults and processing continues. The settings manager is held
		/// only for the duration of the item changes and is disposed before the row count is
		/// copied.
		/// </summary>
		internal void Import(TList destination, IEnumerable<IServerConnection> source, CopySettings copySettings, string parent)
		{
			if (destination == null)
				return;
			if (source == null)
				return;
			if (source.Count() == 0)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			else
			{
				if (copySettings.MergeOption == MergeOption.None)
					return;
			}
			using (var eventManager = new Zendenia.Business.BusinessCollectionSettingsManager(destination as Zendenia.Business.IBusinessCollectionSettingsProvider, Zendenia.Business.BusinessCollectionEvents.None))
			{
				switch (copySettings.MergeOption)
				{
					// Merge only updates destination items whose key matches a source item. Source
					// items with no match are not added.
					case MergeOption.Merge:
						{
							var dictionary = destination.ToDictionary(GetKey, true);
							foreach (var item in source)
							{
								var key = GetKey(item);
								if (dictionary.ContainsKey(key))
								{
									var existingItem = dictionary[key];
									this.Import((TEntity)existingItem, item, copySettings, parent);
								}
							}
						}
						break;
					case MergeOption.None:
						break;
					// Every other option appends a copy of each source item, skipping items that
					// Copy filtered out and returned as null.
					default:
						{
							foreach (var item in source)
							{
								var newItem = (IServerConnection)Copy(item, copySettings, parent);
								if (newItem != null)
								{
									if (copySettings.IncludeDataRowContext)
										newItem.DataRowContextKey = GetKey(item);
									EntityFacadeManager.ResourceManager.Add(destination, newItem);
								}
							}
							// When deleted rows are requested, the source's deleted keys are added
							// to the destination, so the destination still records those
							// deletions.
							if ((copySettings.RowFilter & DataRowFilters.Deleted) == DataRowFilters.Deleted)
							{
								if (source is IListContextProvider)
								{
									var destinationDeletedItem = destination as IListContextProvider;
									if (destinationDeletedItem != null)
										foreach (var key in ((IListContextProvider)source).DeletedItemKeys)
											destinationDeletedItem.DeletedItemKeys.Add(key);
								}
							}
						}
						break;
				}
			}
			// The row count is copied after either Merge or the append path.
			if (source is ITotalRowCount)
			{
				if (destination is ITotalRowCount)
					((ITotalRowCount)destination).TotalRowCount = ((ITotalRowCount)source).TotalRowCount;
			}
		}
		
		/// <summary>
		/// An entity is busy if it reports itself busy, or if its UserConfiguration is busy.
		/// </summary>
		public bool IsBusy(IServerConnection value)
		{
			if (value == null)
				return false;
			if (value is IBusyParentProvider)
			{
				if (((IBusyParentProvider)value).IsSelfBusy)
					return true;
			}
			if (value.UserConfiguration != null && EntityFacadeManager.GenericEntityFacade.UserConfigurationManager.IsBusy(value.UserConfiguration))
				return true;
			return false;
		}
		/// <summary>
		/// Stops at the first busy item; an empty or null list is not busy.
		/// </summary>
		public bool IsBusy(IEnumerable<IServerConnection> value)
		{
			if (value == null)
				return false;
			foreach (var item in value)
			{
				if (this.IsBusy(item))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Checks the entity's own dirty flag first, then asks the UserConfiguration manager about
		/// the parent.
		/// </summary>
		public bool IsDirty(IServerConnection value)
		{
			if (value == null)
				return false;
			if (value.DataRowStateIsSelfDirty)
				return true;
			if (value.UserConfiguration != null && EntityFacadeManager.GenericEntityFacade.UserConfigurationManager.IsDirty(value.UserConfiguration))
				return true;
			return false;
		}
		/// <summary>
		/// Recorded deleted keys make the list dirty even when every remaining item is clean or the
		/// list is empty.
		/// </summary>
		public bool IsDirty(IEnumerable<IServerConnection> value)
		{
			if (value == null)
				return false;
			if (value is IListContextProvider)
			{
				if (((IListContextProvider)value).DeletedItemKeys.Any())
					return true;
			}
			foreach (var item in value)
			{
				if (this.IsDirty(item))
					return true;
			}
			return false;
		}

		public Zendenia.Data.BrokenRuleCollection Validate(IServerConnection value)
		{
			return Validate(value, null);
		}
		/// <summary>
		/// No broken rules of the connection's own are added; the result holds only rules from the
		/// parent UserConfiguration when ValidateParents is set. With ValidateProperties, each
		/// string and integer field is rewritten through GetValid*, so validating changes the
		/// entity. ConnectionTypeId, IsEnabled and IsLoaded are left as they are.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate(IServerConnection value, ValidationSettings settings)
		{
			var result = new Zendenia.Data.BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.AccessToken = Zendenia.Business.ValidationManager.GetValidString(value.AccessToken);
				value.AuthorizationServer = Zendenia.Business.ValidationManager.GetValidString(value.AuthorizationServer);
				value.DataSource = Zendenia.Business.ValidationManager.GetValidString(value.DataSource);
				value.Name = Zendenia.Business.ValidationManager.GetValidString(value.Name);
				value.Password = Zendenia.Business.ValidationManager.GetValidString(value.Password);
				value.Provider = Zendenia.Business.ValidationManager.GetValidString(value.Provider);
				value.ServerAddress = Zendenia.Business.ValidationManager.GetValidString(value.ServerAddress);
				value.ServerConnectionId = Zendenia.Business.ValidationManager.GetValidInt32(value.ServerConnectionId);
				value.TokenType = Zendenia.Business.ValidationManager.GetValidString(value.TokenType);
				value.UserConfigurationId = Zendenia.Business.ValidationManager.GetValidInt32(value.UserConfigurationId);
				value.UserId = Zendenia.Business.ValidationManager.GetValidString(value.UserId);
			}
			if (settings.ValidateParents)
			{
				if (value.UserConfiguration != null)
					result.Import(EntityFacadeManager.GenericEntityFacade.UserConfigurationManager.Validate(value.UserConfiguration, settings));
			}
			return result;
		}
		public Zendenia.Data.BrokenRuleCollection Validate(IEnumerable<IServerConnection> value)
		{
			return Validate(value, null);
		}
		/// <summary>
		/// Each item is validated with the same settings and its broken rules are gathered into one
		/// collection. A null settings value is replaced with defaults inside each per-item call.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate(IEnumerable<IServerConnection> value, ValidationSettings settings)
		{
			var result = new Zendenia.Data.BrokenRuleCollection();
			if (value == null)
				return result;
			foreach (var item in value)
			{
				var validationResult = Validate(item, settings);
				result.Import(validationResult);
			}
			return result;
		}

		/// <summary>
		/// Resets every field to blank, false or zero, sets the NetworkSqlServer type and a null
		/// id. An entity reset this way fails IsValid, because Provider, ServerAddress and
		/// DataSource are all empty.
		/// </summary>
		public void InitializeDefaultValues(IServerConnection value)
		{
			if (value == null)
				return;
			value.AccessToken = String.Empty;
			value.AuthorizationServer = String.Empty;
			value.ConnectionTypeId = ConnectionType.NetworkSqlServer;
			value.DataSource = String.Empty;
			value.IsEnabled = false;
			value.IsLoaded = false;
			value.Name = String.Empty;
			value.Password = String.Empty;
			value.Provider = String.Empty;
			value.ServerAddress = String.Empty;
			value.ServerConnectionId = null;
			value.TokenType = String.Empty;
			value.UserConfigurationId = 0;
			value.UserId = String.Empty;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Set once by the constructor. It is used to create entities and collections, add items to
		/// lists, and reach the UserConfiguration manager.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }
		#endregion

		#region Constructors

		/// <summary>
		/// The facade is stored without a null check, so a null facade only fails when a method
		/// first uses it.
		/// </summary>
		public ServerConnectionManager(IEntityFacadeManager entityFacadeManager)
		{
			EntityFacadeManager = entityFacadeManager;
		}
		#endregion
	}
}
