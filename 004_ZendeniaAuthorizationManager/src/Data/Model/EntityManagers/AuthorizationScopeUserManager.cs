/*
 * Keeps scope user entities consistent in memory. It builds their keys from the scope id and the
 * user id, writes single fields by name with normalization, validates and resets entities, and
 * copies fields between two entities by copy-option groups. Each operation can reach the parent
 * scope through the GenericEntityFacade of the IEntityFacadeManager given to the constructor. It
 * passes its own name as the child and checks the parent name it receives, so the scope manager
 * does not recurse back into the user.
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
	/// Manages authorization scope users, keyed by the scope and the user id: keys, field loading,
	/// copying, importing and merging, validation, initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class AuthorizationScopeUserManager<TEntity, TList> : EntityManagerBase<IAuthorizationScopeUser, TEntity, TList, AuthorizationScopeUserField>
		where TEntity : IAuthorizationScopeUser
		where TList : IEnumerable<IAuthorizationScopeUser>
	{
		#region Public Methods

		/// <summary>
		/// The key of a stored user is its scope and user id.
		/// </summary>
		public override string GetKey(IAuthorizationScopeUser item)
		{
			// A null item has no key. A stored item with a user id gets the composite key, while a
			// new item or one with an empty user id falls back to GetNewKey.
			if (item == null)
				return null;
			if (!item.DataRowStateIsNew && !string.IsNullOrEmpty(item.UserId))
				return this.GetKey(item.AuthorizationScopeId, item.UserId);
			return this.GetNewKey(item);
		}
		/// <summary>
		/// Gets the key of the stored user of a scope.
		/// </summary>
		public string GetKey(long authorizationScopeId, string userId)
		{
			// Invariant culture keeps the number free of group separators in every culture; for
			// scope 42 and user id "u7" the key is "42|u7".
			return authorizationScopeId.ToString(CultureInfo.InvariantCulture) + "|" + userId;
		}
		public override void LoadInstanceField(IAuthorizationScopeUser item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			// Field names match without regard to case, so "userId" and "USERID" take the same
			// branch; an unknown name changes nothing and raises no notification.
			switch (fieldName.ToUpperInvariant())
			{
				case "ACCESSTIME":
					// AccessTime is nullable, so a null value passes through the nullable cast,
					// unlike the other time fields.
					item.AccessTime = ValidationManager.GetValidUniversalDateTime((DateTime?)value, DateTimeKind.Utc);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeUser.AccessTime), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPEID":
					var authorizationScopeId = (long?)ValidationManager.GetValidInt64(value, null, null);
					// A value that yields no Int64 leaves the non-nullable scope id untouched and
					// returns before any change notification.
					if (authorizationScopeId == null)
						return;
					item.AuthorizationScopeId = authorizationScopeId.Value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeUser.AuthorizationScopeId), raisePropertyChanged, updateState);
					break;
				case "CREATEDTIME":
					// CreatedTime is not nullable and unboxing null to DateTime would throw, so a
					// null value is ignored; IsActive and UpdatedTime follow the same rule.
					if (value == null)
						return;
					item.CreatedTime = ValidationManager.GetValidUniversalDateTime((DateTime)value, DateTimeKind.Utc);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeUser.CreatedTime), raisePropertyChanged, updateState);
					break;
				case "ISACTIVE":
					if (value == null)
						return;
					item.IsActive = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeUser.IsActive), raisePropertyChanged, updateState);
					break;
				case "UPDATEDTIME":
					if (value == null)
						return;
					item.UpdatedTime = ValidationManager.GetValidUniversalDateTime((DateTime)value, DateTimeKind.Utc);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeUser.UpdatedTime), raisePropertyChanged, updateState);
					break;
				case "USERCLAIMS":
					item.UserClaims = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeUser.UserClaims), raisePropertyChanged, updateState);
					break;
				case "USERCONTEXT":
					item.UserContext = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeUser.UserContext), raisePropertyChanged, updateState);
					break;
				case "USERID":
					// The user id passes 128 to GetValidString, the same bound Validate applies,
					// while claims and context pass null there.
					item.UserId = (string)ValidationManager.GetValidString(value, false, 128);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeUser.UserId), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPE":
					item.AuthorizationScope = value as IAuthorizationScope;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeUser.AuthorizationScope), raisePropertyChanged, updateState);
					// With cascade, the scope id is loaded from the new scope through this same
					// method, so the foreign key follows the reference; a null scope leaves the id
					// as it was.
					if (cascade && item.AuthorizationScope?.AuthorizationScopeId != null)
						this.LoadInstanceField(item, "AuthorizationScopeId", item.AuthorizationScope.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
					break;
			}
		}
		public override BrokenRuleCollection Validate(IAuthorizationScopeUser value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			// A null entity yields an empty collection rather than an error, and missing settings
			// fall back to a new ValidationSettings.
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				// Validation rewrites the entity in place: times go through the UTC normalization
				// and strings through GetValidString, with the user id under the 128 bound.
				value.AccessTime = ValidationManager.GetValidUniversalDateTime(value.AccessTime, DateTimeKind.Utc);
				value.CreatedTime = ValidationManager.GetValidUniversalDateTime(value.CreatedTime, DateTimeKind.Utc);
				value.UpdatedTime = ValidationManager.GetValidUniversalDateTime(value.UpdatedTime, DateTimeKind.Utc);
				value.UserClaims = ValidationManager.GetValidString(value.UserClaims, false, null);
				value.UserContext = ValidationManager.GetValidString(value.UserContext, false, null);
				value.UserId = ValidationManager.GetValidString(value.UserId, false, 128);
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// A parent is validated without its children, which would come back to this item.
			if (settings.ValidateParents)
			{
				// Only ValidateProperties is carried over; ValidateParents stays true so the
				// scope's own parents are checked in turn.
				var parentSettings = new ValidationSettings { ValidateProperties = settings.ValidateProperties, ValidateParents = true };
				result.Import(facade.AuthorizationScopeManager.Validate(value.AuthorizationScope, parentSettings));
			}
			// The collection holds only what the parent check imported; this method adds no rule
			// of its own.
			return result;
		}

		#endregion
		#region Internal Methods

		internal override void Initialize(IAuthorizationScopeUser value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			// Reset writes a default into each field that IsIncluded admits for its copy-option
			// group, data type and name; Validate normalizes the fields instead, and any other
			// option leaves them alone.
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.DateTime, nameof(IAuthorizationScopeUser.AccessTime)))
						value.AccessTime = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeUser.AuthorizationScopeId)))
						value.AuthorizationScopeId = 0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticNonPrimaryKeys, DataType.DateTime, nameof(IAuthorizationScopeUser.CreatedTime)))
						value.CreatedTime = DateTime.UtcNow;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeUser.IsActive)))
						value.IsActive = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticNonPrimaryKeys, DataType.DateTime, nameof(IAuthorizationScopeUser.UpdatedTime)))
						value.UpdatedTime = DateTime.UtcNow;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeUser.UserClaims)))
						value.UserClaims = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeUser.UserContext)))
						value.UserContext = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualPrimaryKeys, DataType.String, nameof(IAuthorizationScopeUser.UserId)))
						value.UserId = string.Empty;
					break;
				case FieldInitializeOption.Validate:
					// The rules returned here are not kept; the call is made for its in-place
					// normalization.
					this.Validate(value);
					break;
			}
			if (settings.ClearBusinessRules)
				(value as IBusinessRulesProvider)?.BusinessRules.Clear();
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			switch (settings.ParentInitializeOption)
			{
				case RelationFieldInitializeOption.Include:
					// When the call came from the scope manager, the parent is skipped so the two
					// managers do not call each other endlessly; the child name tells the scope
					// manager where this call came from.
					if (parent != "AuthorizationScope")
						facade.AuthorizationScopeManager.Initialize(value.AuthorizationScope, settings, string.Empty, "AuthorizationScopeUser");
					break;
				case RelationFieldInitializeOption.Remove:
					// Remove drops only the reference; AuthorizationScopeId keeps its value.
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
			var target = destination as IAuthorizationScopeUser;
			var item = source as IAuthorizationScopeUser;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// Fields are copied in three flag groups: keys, automatic times and the rest. With
			// only ManualNonPrimaryKeys set, access time, active flag, claims and context are
			// copied while the target keeps its keys and times.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualPrimaryKeys) != 0)
			{
				target.AuthorizationScopeId = item.AuthorizationScopeId;
				target.UserId = item.UserId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticNonPrimaryKeys) != 0)
			{
				target.CreatedTime = item.CreatedTime;
				target.UpdatedTime = item.UpdatedTime;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.AccessTime = item.AccessTime;
				target.IsActive = item.IsActive;
				target.UserClaims = item.UserClaims;
				target.UserContext = item.UserContext;
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			if (copySettings.ParentOption != MergeOption.None)
			{
				if (parent != "AuthorizationScope")
				{
					// An existing parent on the target is merged from the source's parent;
					// otherwise a copy of the source's parent is attached, and with neither
					// present nothing happens.
					if (target.AuthorizationScope != null)
						facade.AuthorizationScopeManager.Import(target.AuthorizationScope, item.AuthorizationScope, copySettings, string.Empty, "AuthorizationScopeUser");
					else if (item.AuthorizationScope != null)
						target.AuthorizationScope = facade.AuthorizationScopeManager.Copy(item.AuthorizationScope, copySettings, string.Empty, "AuthorizationScopeUser");
				}
			}
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// Set once by the constructor; it supplies the resource factory and the managers of
		/// related entities.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeUserManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public AuthorizationScopeUserManager(IEntityFacadeManager entityFacadeManager)
			: base("AuthorizationScopeUser")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
