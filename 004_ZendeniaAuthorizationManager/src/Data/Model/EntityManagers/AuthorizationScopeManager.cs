/*
 * Keeps an authorization scope consistent with its four child collections (exports, resource
 * actions, resource items and users) through the generic facade that the constructor stores. Busy
 * and dirty checks, validation, initialization, accepting changes and importing each handle the
 * scope's own fields first. Each then hands every child collection to that collection's manager
 * from the facade. Loading the scope key with cascade on pushes it into each child collection, so
 * children follow their parent's identity. The parent and child names passed on every nested call
 * tell the next manager where the call came from, so the walk does not go back into that relation.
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
	/// Manages authorization scopes, with their exports, resource actions, resource items and
	/// users: keys, field loading, copying, importing and merging, validation, initialization and
	/// the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class AuthorizationScopeManager<TEntity, TList> : EntityManagerBase<IAuthorizationScope, TEntity, TList, AuthorizationScopeField>
		where TEntity : IAuthorizationScope
		where TList : IEnumerable<IAuthorizationScope>
	{
		#region Public Methods

		/// <summary>
		/// Reports the scope busy when it is busy itself or when any child collection is busy. The
		/// || chain stops at the first busy collection, so later managers are not asked. A null
		/// scope is never busy.
		/// </summary>
		public override bool DataRowIsBusy(IAuthorizationScope value)
		{
			if (value == null)
				return false;
			// Only entities that implement IBusyParentProvider can report their own busy flag;
			// others fall through to the child checks.
			if ((value as IBusyParentProvider)?.IsSelfBusy == true)
				return true;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			return facade.AuthorizationScopeExportManager.DataRowIsBusy(value.AuthorizationScopeExports)
				|| facade.AuthorizationScopeResourceActionManager.DataRowIsBusy(value.AuthorizationScopeResourceActions)
				|| facade.AuthorizationScopeResourceItemManager.DataRowIsBusy(value.AuthorizationScopeResourceItems)
				|| facade.AuthorizationScopeUserManager.DataRowIsBusy(value.AuthorizationScopeUsers);
		}
		/// <summary>
		/// Dirty means the scope row itself changed or one of its four child collections reports a
		/// change, so an untouched scope with one edited user still counts as dirty.
		/// AcceptItemChanges relies on this.
		/// </summary>
		public override bool DataRowStateIsDirty(IAuthorizationScope value)
		{
			if (value == null)
				return false;
			if (value.DataRowStateIsSelfDirty)
				return true;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			return facade.AuthorizationScopeExportManager.DataRowStateIsDirty(value.AuthorizationScopeExports)
				|| facade.AuthorizationScopeResourceActionManager.DataRowStateIsDirty(value.AuthorizationScopeResourceActions)
				|| facade.AuthorizationScopeResourceItemManager.DataRowStateIsDirty(value.AuthorizationScopeResourceItems)
				|| facade.AuthorizationScopeUserManager.DataRowStateIsDirty(value.AuthorizationScopeUsers);
		}
		/// <summary>
		/// Saved rows use their database key in invariant culture, so the key 1234 is always "1234"
		/// whatever the thread culture. New rows, or rows that have no key yet, get their key from
		/// GetNewKey instead.
		/// </summary>
		public override string GetKey(IAuthorizationScope item)
		{
			if (item == null)
				return null;
			if (!item.DataRowStateIsNew && item.AuthorizationScopeId.HasValue)
				return item.AuthorizationScopeId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		/// <summary>
		/// Sets one property by name and raises its change notification. Names are matched
		/// case-insensitively, so "name" and "Name" both reach the NAME case, and an unknown name
		/// is ignored. Fields of non-nullable types return early on a null value, which keeps the
		/// old value and raises no notification.
		/// </summary>
		public override void LoadInstanceField(IAuthorizationScope item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			switch (fieldName.ToUpperInvariant())
			{
				case "AUTHORIZATIONSCOPEID":
					// Converts the value to a nullable long before storing it. With cascade on and
					// a key present, the same key is then written into the AuthorizationScopeId of
					// every export, resource action, resource item and user, so a newly assigned
					// key of 15 leaves all children pointing at 15. A null key leaves the children
					// untouched.
					item.AuthorizationScopeId = (long?)ValidationManager.GetValidInt64(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.AuthorizationScopeId), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScopeId.HasValue)
					{
						facade.AuthorizationScopeExportManager.LoadInstanceField(item.AuthorizationScopeExports, "AuthorizationScopeId", item.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
						facade.AuthorizationScopeResourceActionManager.LoadInstanceField(item.AuthorizationScopeResourceActions, "AuthorizationScopeId", item.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
						facade.AuthorizationScopeResourceItemManager.LoadInstanceField(item.AuthorizationScopeResourceItems, "AuthorizationScopeId", item.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
						facade.AuthorizationScopeUserManager.LoadInstanceField(item.AuthorizationScopeUsers, "AuthorizationScopeId", item.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
					}
					break;
				case "DEFAULTRESOURCEACTIONACCESSLEVEL":
					if (value == null)
						return;
					// The value is unboxed straight to the enum, with no conversion step like the
					// one used for the key and string fields.
					item.DefaultResourceActionAccessLevel = (AuthorizationScopeAccessLevel)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.DefaultResourceActionAccessLevel), raisePropertyChanged, updateState);
					break;
				case "DEFAULTRESOURCEITEMACCESSLEVEL":
					if (value == null)
						return;
					item.DefaultResourceItemAccessLevel = (AuthorizationScopeAccessLevel)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.DefaultResourceItemAccessLevel), raisePropertyChanged, updateState);
					break;
				case "DEFAULTUSERCONTEXT":
					item.DefaultUserContext = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.DefaultUserContext), raisePropertyChanged, updateState);
					break;
				case "ISENABLED":
					if (value == null)
						return;
					// Unboxing needs a boxed bool; any other boxed type throws
					// InvalidCastException.
					item.IsEnabled = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.IsEnabled), raisePropertyChanged, updateState);
					break;
				case "MISSINGUSERPOLICYID":
					if (value == null)
						return;
					item.MissingUserPolicyId = (MissingUserPolicy)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.MissingUserPolicyId), raisePropertyChanged, updateState);
					break;
				case "NAME":
					// Validate makes the same call with 500 on Name, so a loaded name and a
					// validated name get identical treatment.
					item.Name = (string)ValidationManager.GetValidString(value, false, 500);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.Name), raisePropertyChanged, updateState);
					break;
				case "REQUIREACTIVEUSER":
					if (value == null)
						return;
					item.RequireActiveUser = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.RequireActiveUser), raisePropertyChanged, updateState);
					break;
				case "RESOURCEITEMPOLICYID":
					if (value == null)
						return;
					item.ResourceItemPolicyId = (ResourceItemActionPolicy)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.ResourceItemPolicyId), raisePropertyChanged, updateState);
					break;
				case "SERVERCONNECTIONID":
					item.ServerConnectionId = (int?)ValidationManager.GetValidInt32(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.ServerConnectionId), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPEEXPORTS":
					// The value is cast with as, so anything that is not a matching row provider,
					// including null, clears the collection. With cascade on and the scope key
					// known, the scope key is then stamped onto the newly set exports.
					item.SetAuthorizationScopeExports(value as IDataRowProvider<IAuthorizationScopeExport>);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.AuthorizationScopeExports), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScopeId.HasValue)
						facade.AuthorizationScopeExportManager.LoadInstanceField(item.AuthorizationScopeExports, "AuthorizationScopeId", item.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEACTIONS":
					item.SetAuthorizationScopeResourceActions(value as IDataRowProvider<IAuthorizationScopeResourceAction>);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.AuthorizationScopeResourceActions), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScopeId.HasValue)
						facade.AuthorizationScopeResourceActionManager.LoadInstanceField(item.AuthorizationScopeResourceActions, "AuthorizationScopeId", item.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEITEMS":
					item.SetAuthorizationScopeResourceItems(value as IDataRowProvider<IAuthorizationScopeResourceItem>);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.AuthorizationScopeResourceItems), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScopeId.HasValue)
						facade.AuthorizationScopeResourceItemManager.LoadInstanceField(item.AuthorizationScopeResourceItems, "AuthorizationScopeId", item.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPEUSERS":
					item.SetAuthorizationScopeUsers(value as IDataRowProvider<IAuthorizationScopeUser>);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScope.AuthorizationScopeUsers), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScopeId.HasValue)
						facade.AuthorizationScopeUserManager.LoadInstanceField(item.AuthorizationScopeUsers, "AuthorizationScopeId", item.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
					break;
			}
		}
		/// <summary>
		/// Returns the broken rules of the child collections. The scope's own string properties are
		/// not reported as rules; they are rewritten in place through GetValidString. A null scope
		/// gives an empty collection, and null settings fall back to a default ValidationSettings.
		/// </summary>
		public override BrokenRuleCollection Validate(IAuthorizationScope value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.DefaultUserContext = ValidationManager.GetValidString(value.DefaultUserContext, false, null);
				value.Name = ValidationManager.GetValidString(value.Name, false, 500);
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			if (settings.ValidateChildren)
			{
				// The same settings object goes to each child manager, so children validate under
				// the options given for the scope.
				result.Import(facade.AuthorizationScopeExportManager.Validate(value.AuthorizationScopeExports, settings));
				result.Import(facade.AuthorizationScopeResourceActionManager.Validate(value.AuthorizationScopeResourceActions, settings));
				result.Import(facade.AuthorizationScopeResourceItemManager.Validate(value.AuthorizationScopeResourceItems, settings));
				result.Import(facade.AuthorizationScopeUserManager.Validate(value.AuthorizationScopeUsers, settings));
			}
			return result;
		}

		#endregion
		#region Internal Methods

		/// <summary>
		/// Resets or validates the scope's fields, optionally clears its business rules, then
		/// includes or detaches the child collections. The child argument names the collection the
		/// call came from, so that collection is not initialized again.
		/// </summary>
		internal override void Initialize(IAuthorizationScope value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					// Each field is reset only when IsIncluded accepts it for its key category,
					// data type and name. The key goes back to null, access levels to Deny,
					// strings to empty, flags to false, MissingUserPolicyId to Default,
					// ResourceItemPolicyId to MatchResourceId and ServerConnectionId to null.
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int64, nameof(IAuthorizationScope.AuthorizationScopeId)))
						value.AuthorizationScopeId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IAuthorizationScope.DefaultResourceActionAccessLevel)))
						value.DefaultResourceActionAccessLevel = AuthorizationScopeAccessLevel.Deny;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IAuthorizationScope.DefaultResourceItemAccessLevel)))
						value.DefaultResourceItemAccessLevel = AuthorizationScopeAccessLevel.Deny;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScope.DefaultUserContext)))
						value.DefaultUserContext = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScope.IsEnabled)))
						value.IsEnabled = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IAuthorizationScope.MissingUserPolicyId)))
						value.MissingUserPolicyId = MissingUserPolicy.Default;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScope.Name)))
						value.Name = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScope.RequireActiveUser)))
						value.RequireActiveUser = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IAuthorizationScope.ResourceItemPolicyId)))
						value.ResourceItemPolicyId = ResourceItemActionPolicy.MatchResourceId;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IAuthorizationScope.ServerConnectionId)))
						value.ServerConnectionId = null;
					break;
				case FieldInitializeOption.Validate:
					this.Validate(value);
					break;
			}
			// Runs after the field step whichever option was chosen; entities without
			// IBusinessRulesProvider are skipped.
			if (settings.ClearBusinessRules)
				(value as IBusinessRulesProvider)?.BusinessRules.Clear();
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			switch (settings.ChildInitializeOption)
			{
				// Children receive "AuthorizationScope" as their parent, so they do not initialize
				// this scope again. A call that came from the user manager, for example, passes
				// child "AuthorizationScopeUser" and skips the users collection.
				case RelationFieldInitializeOption.Include:
					if (child != "AuthorizationScopeExport")
						facade.AuthorizationScopeExportManager.Initialize(value.AuthorizationScopeExports, settings, "AuthorizationScope", string.Empty);
					if (child != "AuthorizationScopeResourceAction")
						facade.AuthorizationScopeResourceActionManager.Initialize(value.AuthorizationScopeResourceActions, settings, "AuthorizationScope", string.Empty);
					if (child != "AuthorizationScopeResourceItem")
						facade.AuthorizationScopeResourceItemManager.Initialize(value.AuthorizationScopeResourceItems, settings, "AuthorizationScope", string.Empty);
					if (child != "AuthorizationScopeUser")
						facade.AuthorizationScopeUserManager.Initialize(value.AuthorizationScopeUsers, settings, "AuthorizationScope", string.Empty);
					break;
				// Remove detaches all four collections by setting them to null rather than
				// emptying them.
				case RelationFieldInitializeOption.Remove:
					value.SetAuthorizationScopeExports(null);
					value.SetAuthorizationScopeResourceActions(null);
					value.SetAuthorizationScopeResourceItems(null);
					value.SetAuthorizationScopeUsers(null);
					break;
			}
		}

		#endregion
		#region Protected Members

		/// <summary>
		/// Resources come from the facade manager passed to the constructor.
		/// </summary>
		protected override IResourceFactory ResourceFactory
		{
			get { return this.EntityFacadeManager.ResourceFactory; }
		}

		/// <summary>
		/// Returns at once for a deleted row or for one that DataRowStateIsDirty finds clean,
		/// children included. Otherwise the scope is marked Unchanged with no context, and each
		/// child collection's manager accepts its own changes.
		/// </summary>
		protected override void AcceptItemChanges(IDataRowContextProvider item, AcceptChangesSettings acceptChangesSettings)
		{
			var value = item as IAuthorizationScope;
			if (value == null || value.DataRowStateIsDeleted || !this.DataRowStateIsDirty(value))
				return;
			value.SetDataRowContext(null, DataRowState.Unchanged);
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			facade.AuthorizationScopeExportManager.AcceptChanges(value.AuthorizationScopeExports);
			facade.AuthorizationScopeResourceActionManager.AcceptChanges(value.AuthorizationScopeResourceActions);
			facade.AuthorizationScopeResourceItemManager.AcceptChanges(value.AuthorizationScopeResourceItems);
			facade.AuthorizationScopeUserManager.AcceptChanges(value.AuthorizationScopeUsers);
		}
		/// <summary>
		/// Copies fields from source to destination by copy option, then merges or copies the child
		/// collections. Both objects must be scopes, or nothing happens. Null copy settings fall
		/// back to a default CopySettings.
		/// </summary>
		protected override void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
		{
			var target = destination as IAuthorizationScope;
			var item = source as IAuthorizationScope;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// FieldCopyOption is a flag set. The key is copied only when AutomaticPrimaryKeys is
			// among its flags, and the other fields only when ManualNonPrimaryKeys is, so a
			// setting with both flags copies everything.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.AuthorizationScopeId = item.AuthorizationScopeId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.DefaultResourceActionAccessLevel = item.DefaultResourceActionAccessLevel;
				target.DefaultResourceItemAccessLevel = item.DefaultResourceItemAccessLevel;
				target.DefaultUserContext = item.DefaultUserContext;
				target.IsEnabled = item.IsEnabled;
				target.MissingUserPolicyId = item.MissingUserPolicyId;
				target.Name = item.Name;
				target.RequireActiveUser = item.RequireActiveUser;
				target.ResourceItemPolicyId = item.ResourceItemPolicyId;
				target.ServerConnectionId = item.ServerConnectionId;
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// For each collection the target already has, the source collection is imported into
			// it. When the target has none and the source has one, a fresh copy of the source
			// collection is set on the target; when both lack it, nothing changes. The child
			// argument skips the collection the call came from, and "AuthorizationScope" is passed
			// as parent so children do not import back into the scope.
			if (copySettings.ChildrenOption != MergeOption.None)
			{
				if (child != "AuthorizationScopeExport")
				{
					if (target.AuthorizationScopeExports != null)
						facade.AuthorizationScopeExportManager.Import(target.AuthorizationScopeExports, item.AuthorizationScopeExports, copySettings, "AuthorizationScope", string.Empty);
					else if (item.AuthorizationScopeExports != null)
						target.SetAuthorizationScopeExports(facade.AuthorizationScopeExportManager.Copy(item.AuthorizationScopeExports, copySettings, "AuthorizationScope", string.Empty) as IDataRowProvider<IAuthorizationScopeExport>);
				}
				if (child != "AuthorizationScopeResourceAction")
				{
					if (target.AuthorizationScopeResourceActions != null)
						facade.AuthorizationScopeResourceActionManager.Import(target.AuthorizationScopeResourceActions, item.AuthorizationScopeResourceActions, copySettings, "AuthorizationScope", string.Empty);
					else if (item.AuthorizationScopeResourceActions != null)
						target.SetAuthorizationScopeResourceActions(facade.AuthorizationScopeResourceActionManager.Copy(item.AuthorizationScopeResourceActions, copySettings, "AuthorizationScope", string.Empty) as IDataRowProvider<IAuthorizationScopeResourceAction>);
				}
				if (child != "AuthorizationScopeResourceItem")
				{
					if (target.AuthorizationScopeResourceItems != null)
						facade.AuthorizationScopeResourceItemManager.Import(target.AuthorizationScopeResourceItems, item.AuthorizationScopeResourceItems, copySettings, "AuthorizationScope", string.Empty);
					else if (item.AuthorizationScopeResourceItems != null)
						target.SetAuthorizationScopeResourceItems(facade.AuthorizationScopeResourceItemManager.Copy(item.AuthorizationScopeResourceItems, copySettings, "AuthorizationScope", string.Empty) as IDataRowProvider<IAuthorizationScopeResourceItem>);
				}
				if (child != "AuthorizationScopeUser")
				{
					if (target.AuthorizationScopeUsers != null)
						facade.AuthorizationScopeUserManager.Import(target.AuthorizationScopeUsers, item.AuthorizationScopeUsers, copySettings, "AuthorizationScope", string.Empty);
					else if (item.AuthorizationScopeUsers != null)
						target.SetAuthorizationScopeUsers(facade.AuthorizationScopeUserManager.Copy(item.AuthorizationScopeUsers, copySettings, "AuthorizationScope", string.Empty) as IDataRowProvider<IAuthorizationScopeUser>);
				}
			}
			// The row context is set last, after the fields and children are in place.
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// Set once by the constructor; every call into a related manager goes through its
		/// GenericEntityFacade.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public AuthorizationScopeManager(IEntityFacadeManager entityFacadeManager)
			: base("AuthorizationScope")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
