/*
 * Keeps user configuration rows in step with their server connection collections. Every state
 * query, validation, reset, accept and import first handles the configuration's own fields, then
 * passes the same request to the server connection manager taken from the shared entity facade.
 * Field loading matches names case-insensitively and, when cascading, pushes a known id down into
 * the connections. The parent and child string arguments name the side of the relation that
 * started a call, so a call arriving from the server connection side is not sent back there. All
 * work goes through the facade manager given to the constructor, so it must be set before any
 * method runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers
{
	/// <summary>
	/// Manages user configurations, with their server connections: keys, field loading, copying,
	/// importing and merging, validation, initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class UserConfigurationManager<TEntity, TList> : EntityManagerBase<IUserConfiguration, TEntity, TList, UserConfigurationField>
		where TEntity : IUserConfiguration
		where TList : IEnumerable<IUserConfiguration>
	{
		#region Public Methods

		/// <summary>
		/// A configuration counts as busy when it is busy itself or when the connection manager
		/// reports its server connections busy. An item that is not an IBusyParentProvider skips
		/// the own check and depends only on its connections.
		/// </summary>
		public override bool DataRowIsBusy(IUserConfiguration value)
		{
			if (value == null)
				return false;
			if ((value as IBusyParentProvider)?.IsSelfBusy == true)
				return true;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			return facade.ServerConnectionManager.DataRowIsBusy(value.ServerConnections);
		}
		/// <summary>
		/// This has the same shape as the busy check: the item's own dirty flag comes first, then
		/// its connections. An unchanged configuration with one edited connection therefore still
		/// counts as dirty, which AcceptItemChanges relies on.
		/// </summary>
		public override bool DataRowStateIsDirty(IUserConfiguration value)
		{
			if (value == null)
				return false;
			if (value.DataRowStateIsSelfDirty)
				return true;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			return facade.ServerConnectionManager.DataRowStateIsDirty(value.ServerConnections);
		}
		/// <summary>
		/// Saved rows are keyed by their id formatted in the invariant culture, so id 42 gives "42"
		/// whatever the thread culture. New rows, or rows with no id yet, get a key from GetNewKey
		/// even if an id was already assigned.
		/// </summary>
		public override string GetKey(IUserConfiguration item)
		{
			if (item == null)
				return null;
			if (!item.DataRowStateIsNew && item.UserConfigurationId.HasValue)
				return item.UserConfigurationId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		public override void LoadInstanceField(IUserConfiguration item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// Field names are upper-cased with the invariant culture, so "name", "Name" and "NAME"
			// all reach the same case. Unknown names fall through and change nothing.
			switch (fieldName.ToUpperInvariant())
			{
				case "NAME":
					item.Name = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IUserConfiguration.Name), raisePropertyChanged, updateState);
					break;
				case "SHOWNEWSATSTARTUP":
					// A null value leaves the non-nullable flag as it was and raises no change
					// notice. The string fields differ: they pass null on to GetValidString.
					if (value == null)
						return;
					item.ShowNewsAtStartup = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IUserConfiguration.ShowNewsAtStartup), raisePropertyChanged, updateState);
					break;
				case "STARTPAGEID":
					if (value == null)
						return;
					// The boxed value is unboxed straight to PageType, so it must be that enum or
					// a boxed value of its underlying type; anything else throws
					// InvalidCastException.
					item.StartPageId = (PageType)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IUserConfiguration.StartPageId), raisePropertyChanged, updateState);
					break;
				case "STSADDRESS":
					item.STSAddress = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IUserConfiguration.STSAddress), raisePropertyChanged, updateState);
					break;
				case "STSCLIENTID":
					item.STSClientId = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IUserConfiguration.STSClientId), raisePropertyChanged, updateState);
					break;
				case "STSCLIENTSECRET":
					item.STSClientSecret = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IUserConfiguration.STSClientSecret), raisePropertyChanged, updateState);
					break;
				case "USERCONFIGURATIONID":
					// The notice is raised before the cascade. The cascade runs only when an id
					// was actually obtained, so a null id never overwrites the connections'
					// foreign keys.
					item.UserConfigurationId = (int?)ValidationManager.GetValidInt32(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IUserConfiguration.UserConfigurationId), raisePropertyChanged, updateState);
					if (cascade && item.UserConfigurationId.HasValue)
					{
						facade.ServerConnectionManager.LoadInstanceField(item.ServerConnections, "UserConfigurationId", item.UserConfigurationId, cascade, raisePropertyChanged, updateState);
					}
					break;
				case "SERVERCONNECTIONS":
					// The new collection replaces the old one even when the value is not an
					// IDataRowProvider<IServerConnection>, because the as cast then passes null.
					// When cascading, the existing id is stamped onto the incoming connections.
					item.SetServerConnections(value as IDataRowProvider<IServerConnection>);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IUserConfiguration.ServerConnections), raisePropertyChanged, updateState);
					if (cascade && item.UserConfigurationId.HasValue)
						facade.ServerConnectionManager.LoadInstanceField(item.ServerConnections, "UserConfigurationId", item.UserConfigurationId, cascade, raisePropertyChanged, updateState);
					break;
			}
		}
		public override BrokenRuleCollection Validate(IUserConfiguration value, ValidationSettings settings)
		{
			// A null item returns an empty collection, never null, so callers can always import
			// the result.
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				// Property validation writes the cleaned strings back onto the item, so Validate
				// can change the entity and not only report on it. The arguments match those
				// LoadInstanceField uses for the same fields.
				value.Name = ValidationManager.GetValidString(value.Name, false, null);
				value.STSAddress = ValidationManager.GetValidString(value.STSAddress, false, null);
				value.STSClientId = ValidationManager.GetValidString(value.STSClientId, false, null);
				value.STSClientSecret = ValidationManager.GetValidString(value.STSClientSecret, false, null);
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			if (settings.ValidateChildren)
			{
				// Broken rules from the server connections are merged into this result; no rules
				// are added for the configuration's own fields here.
				result.Import(facade.ServerConnectionManager.Validate(value.ServerConnections, settings));
			}
			return result;
		}

		#endregion
		#region Internal Methods

		internal override void Initialize(IUserConfiguration value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			// Reset puts each included field back to an empty value: empty strings, false, the
			// zero PageType and a null id. IsIncluded decides which fields count, from the
			// settings and each field's key kind and data type.
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IUserConfiguration.Name)))
						value.Name = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IUserConfiguration.ShowNewsAtStartup)))
						value.ShowNewsAtStartup = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IUserConfiguration.StartPageId)))
						value.StartPageId = (PageType)0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IUserConfiguration.STSAddress)))
						value.STSAddress = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IUserConfiguration.STSClientId)))
						value.STSClientId = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IUserConfiguration.STSClientSecret)))
						value.STSClientSecret = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int32, nameof(IUserConfiguration.UserConfigurationId)))
						value.UserConfigurationId = null;
					break;
				case FieldInitializeOption.Validate:
					// This calls the single-argument overload, so the settings passed to
					// Initialize are not forwarded to it.
					this.Validate(value);
					break;
			}
			if (settings.ClearBusinessRules)
				(value as IBusinessRulesProvider)?.BusinessRules.Clear();
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			switch (settings.ChildInitializeOption)
			{
				case RelationFieldInitializeOption.Include:
					// A call arriving from the server connection side names "ServerConnection" as
					// its child and is not sent back down. The connections are called with
					// "UserConfiguration" as their parent for the same reason, which keeps the two
					// managers from calling each other back.
					if (child != "ServerConnection")
						facade.ServerConnectionManager.Initialize(value.ServerConnections, settings, "UserConfiguration", string.Empty);
					break;
				case RelationFieldInitializeOption.Remove:
					// Remove detaches the whole connection collection instead of initializing it.
					value.SetServerConnections(null);
					break;
			}
		}

		#endregion
		#region Protected Members

		protected override IResourceFactory ResourceFactory
		{
			get { return this.EntityFacadeManager.ResourceFactory; }
		}

		protected override void AcceptItemChanges(IDataRowContextProvider item, AcceptChangesSettings acceptChangesSettings)
		{
			// Deleted rows are left alone, as are rows with nothing dirty on themselves or their
			// connections. Otherwise the row is marked Unchanged with a cleared context, and then
			// its connections accept their own changes.
			var value = item as IUserConfiguration;
			if (value == null || value.DataRowStateIsDeleted || !this.DataRowStateIsDirty(value))
				return;
			value.SetDataRowContext(null, DataRowState.Unchanged);
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			facade.ServerConnectionManager.AcceptChanges(value.ServerConnections);
		}
		protected override void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
		{
			var target = destination as IUserConfiguration;
			var item = source as IUserConfiguration;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// FieldCopyOption is a flag set. The id is copied only with AutomaticPrimaryKeys and
			// the other fields only with ManualNonPrimaryKeys, so a value carrying both copies
			// everything and one carrying neither copies no fields.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.UserConfigurationId = item.UserConfigurationId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.Name = item.Name;
				target.ShowNewsAtStartup = item.ShowNewsAtStartup;
				target.StartPageId = item.StartPageId;
				target.STSAddress = item.STSAddress;
				target.STSClientId = item.STSClientId;
				target.STSClientSecret = item.STSClientSecret;
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			if (copySettings.ChildrenOption != MergeOption.None)
			{
				if (child != "ServerConnection")
				{
					// An existing target collection is merged in place. Only when the target has
					// none is the source collection copied, and when both are null nothing
					// happens.
					if (target.ServerConnections != null)
						facade.ServerConnectionManager.Import(target.ServerConnections, item.ServerConnections, copySettings, "UserConfiguration", string.Empty);
					else if (item.ServerConnections != null)
						target.SetServerConnections(facade.ServerConnectionManager.Copy(item.ServerConnections, copySettings, "UserConfiguration", string.Empty) as IDataRowProvider<IServerConnection>);
				}
			}
			// The row context is set only after the fields and connections are copied, so it
			// applies to the finished target.
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// The constructor sets this once and every method reads it; it supplies the resource
		/// factory and the facade holding the related managers.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the UserConfigurationManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public UserConfigurationManager(IEntityFacadeManager entityFacadeManager)
			: base("UserConfiguration")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
