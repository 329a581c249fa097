/*
 * Maintains authorization scope export rows, each linked to one parent authorization scope both by
 * an AuthorizationScopeId value and by an object reference. Field loading matches names
 * case-insensitively. When a scope object arrives with cascading on, its id is copied into the
 * export's foreign key. Validation, initialization and import handle the export's own fields
 * first. Then, depending on the settings, they hand the scope to the scope manager from the shared
 * entity facade, naming this entity as the child so the scope side does not call back. The facade
 * manager passed to the constructor must be set before any method runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data.Model.EntityManagers
{
	/// <summary>
	/// Manages authorization scope exports: keys, field loading, copying, importing and merging,
	/// validation, initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class AuthorizationScopeExportManager<TEntity, TList> : EntityManagerBase<IAuthorizationScopeExport, TEntity, TList, AuthorizationScopeExportField>
		where TEntity : IAuthorizationScopeExport
		where TList : IEnumerable<IAuthorizationScopeExport>
	{
		#region Public Methods

		/// <summary>
		/// Saved rows are keyed by their long id formatted in the invariant culture, so id
		/// 9000000000 gives "9000000000". New rows, or rows without an id, take a key from
		/// GetNewKey.
		/// </summary>
		public override string GetKey(IAuthorizationScopeExport item)
		{
			if (item == null)
				return null;
			if (!item.DataRowStateIsNew && item.AuthorizationScopeExportId.HasValue)
				return item.AuthorizationScopeExportId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		public override void LoadInstanceField(IAuthorizationScopeExport item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			// Names are compared after invariant upper-casing; unrecognized names are ignored and
			// change nothing.
			switch (fieldName.ToUpperInvariant())
			{
				case "AUTHORIZATIONSCOPEEXPORTID":
					// Unlike the scope id below, a null result is stored here and clears the
					// nullable key.
					item.AuthorizationScopeExportId = (long?)ValidationManager.GetValidInt64(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeExport.AuthorizationScopeExportId), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPEID":
					// AuthorizationScopeId is not nullable, so a null result leaves the current id
					// in place and raises no notice.
					var authorizationScopeId = (long?)ValidationManager.GetValidInt64(value, null, null);
					if (authorizationScopeId == null)
						return;
					item.AuthorizationScopeId = authorizationScopeId.Value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeExport.AuthorizationScopeId), raisePropertyChanged, updateState);
					break;
				case "CREATEMISSINGFILE":
					// Each boolean field ignores null and unboxes directly. The value must
					// therefore be a boxed bool; a boxed int or string throws
					// InvalidCastException.
					if (value == null)
						return;
					item.CreateMissingFile = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeExport.CreateMissingFile), raisePropertyChanged, updateState);
					break;
				case "FILEPATH":
					// This passes 500 as the same third argument Validate uses for this field, so
					// loading and validating treat the path alike; XmlNode below works the same
					// way.
					item.FilePath = (string)ValidationManager.GetValidString(value, false, 500);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeExport.FilePath), raisePropertyChanged, updateState);
					break;
				case "INCLUDERESOURCEITEMS":
					if (value == null)
						return;
					item.IncludeResourceItems = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeExport.IncludeResourceItems), raisePropertyChanged, updateState);
					break;
				case "INCLUDEUSERITEMS":
					if (value == null)
						return;
					item.IncludeUserItems = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeExport.IncludeUserItems), raisePropertyChanged, updateState);
					break;
				case "ISENABLED":
					if (value == null)
						return;
					item.IsEnabled = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeExport.IsEnabled), raisePropertyChanged, updateState);
					break;
				case "XMLNODE":
					item.XmlNode = (string)ValidationManager.GetValidString(value, false, 500);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeExport.XmlNode), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPE":
					// A value that is not an IAuthorizationScope sets the reference to null. With
					// cascade on and a scope id present, the method calls itself with that id so
					// the foreign key follows the reference. For example, loading a scope with id
					// 7 also sets AuthorizationScopeId to 7 and raises its notice.
					item.AuthorizationScope = value as IAuthorizationScope;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeExport.AuthorizationScope), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScope?.AuthorizationScopeId != null)
						this.LoadInstanceField(item, "AuthorizationScopeId", item.AuthorizationScope.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
					break;
			}
		}
		public override BrokenRuleCollection Validate(IAuthorizationScopeExport value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.FilePath = ValidationManager.GetValidString(value.FilePath, false, 500);
				value.XmlNode = ValidationManager.GetValidString(value.XmlNode, false, 500);
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// A parent is validated without its children, which would come back to this item.
			if (settings.ValidateParents)
			{
				// The parent gets fresh settings that carry over only the properties flag plus
				// ValidateParents, so any other option in the caller's settings is not passed up.
				var parentSettings = new ValidationSettings { ValidateProperties = settings.ValidateProperties, ValidateParents = true };
				result.Import(facade.AuthorizationScopeManager.Validate(value.AuthorizationScope, parentSettings));
			}
			return result;
		}

		#endregion
		#region Internal Methods

		internal override void Initialize(IAuthorizationScopeExport value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			// Reset sets the export id to null and the scope id to 0, booleans to false and
			// strings to empty, each only if IsIncluded accepts the field. The scope reference
			// itself is handled below by the parent option.
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeExport.AuthorizationScopeExportId)))
						value.AuthorizationScopeExportId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeExport.AuthorizationScopeId)))
						value.AuthorizationScopeId = 0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeExport.CreateMissingFile)))
						value.CreateMissingFile = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeExport.FilePath)))
						value.FilePath = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeExport.IncludeResourceItems)))
						value.IncludeResourceItems = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeExport.IncludeUserItems)))
						value.IncludeUserItems = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeExport.IsEnabled)))
						value.IsEnabled = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeExport.XmlNode)))
						value.XmlNode = string.Empty;
					break;
				case FieldInitializeOption.Validate:
					// This uses the single-argument overload, so the settings passed to Initialize
					// are not forwarded.
					this.Validate(value);
					break;
			}
			if (settings.ClearBusinessRules)
				(value as IBusinessRulesProvider)?.BusinessRules.Clear();
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			switch (settings.ParentInitializeOption)
			{
				case RelationFieldInitializeOption.Include:
					// A call that came from the scope manager names "AuthorizationScope" as its
					// parent and is not sent back. The scope is initialized with this entity named
					// as its child for the same reason.
					if (parent != "AuthorizationScope")
						facade.AuthorizationScopeManager.Initialize(value.AuthorizationScope, settings, string.Empty, "AuthorizationScopeExport");
					break;
				case RelationFieldInitializeOption.Remove:
					// Remove clears only the reference; AuthorizationScopeId keeps its value.
					value.AuthorizationScope = null;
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
			var target = destination as IAuthorizationScopeExport;
			var item = source as IAuthorizationScopeExport;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// The id is copied only when AutomaticPrimaryKeys is among the flags, and the
			// remaining fields only with ManualNonPrimaryKeys.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.AuthorizationScopeExportId = item.AuthorizationScopeExportId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				// The foreign key is copied as a plain field, so it follows the source even when
				// parent handling below is off.
				target.AuthorizationScopeId = item.AuthorizationScopeId;
				target.CreateMissingFile = item.CreateMissingFile;
				target.FilePath = item.FilePath;
				target.IncludeResourceItems = item.IncludeResourceItems;
				target.IncludeUserItems = item.IncludeUserItems;
				target.IsEnabled = item.IsEnabled;
				target.XmlNode = item.XmlNode;
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// Parent handling depends on ParentOption. An existing target scope is merged from the
			// source scope; otherwise a copy of the source scope is attached. If both are null,
			// nothing changes.
			if (copySettings.ParentOption != MergeOption.None)
			{
				if (parent != "AuthorizationScope")
				{
					if (target.AuthorizationScope != null)
						facade.AuthorizationScopeManager.Import(target.AuthorizationScope, item.AuthorizationScope, copySettings, string.Empty, "AuthorizationScopeExport");
					else if (item.AuthorizationScope != null)
						target.AuthorizationScope = facade.AuthorizationScopeManager.Copy(item.AuthorizationScope, copySettings, string.Empty, "AuthorizationScopeExport");
				}
			}
			// The row context is set last, after the fields and the parent are in place.
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// The constructor sets this once and every method reads it; it supplies the resource
		/// factory and the facade holding the scope manager.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeExportManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public AuthorizationScopeExportManager(IEntityFacadeManager entityFacadeManager)
			: base("AuthorizationScopeExport")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
