/*
 * Loads, resets, copies, validates and commits authorization scope resource items, each of which
 * sits between an authorization scope above it and a collection of claims below it. The busy,
 * dirty and accept-changes checks look at the item itself, then hand the claims collection to the
 * claim manager, so the item's answer also reflects its claims. Loading the item's id, or a new
 * claims collection, pushes the id down into the claims' foreign keys. Initialize, import and
 * validate reach the claims and the scope through the managers on the shared GenericEntityFacade.
 * Parent and child name arguments record where a call came from, so it is not sent straight back.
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
	/// Manages authorization scope resource items, with their claims: keys, field loading, copying,
	/// importing and merging, validation, initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class AuthorizationScopeResourceItemManager<TEntity, TList> : EntityManagerBase<IAuthorizationScopeResourceItem, TEntity, TList, AuthorizationScopeResourceItemField>
		where TEntity : IAuthorizationScopeResourceItem
		where TList : IEnumerable<IAuthorizationScopeResourceItem>
	{
		#region Public Methods

		public override bool DataRowIsBusy(IAuthorizationScopeResourceItem value)
		{
			if (value == null)
				return false;
			// IsSelfBusy is read only when the item implements IBusyParentProvider; otherwise the
			// answer comes from the claim manager alone.
			if ((value as IBusyParentProvider)?.IsSelfBusy == true)
				return true;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			return facade.AuthorizationScopeResourceItemClaimManager.DataRowIsBusy(value.AuthorizationScopeResourceItemClaims);
		}
		public override bool DataRowStateIsDirty(IAuthorizationScopeResourceItem value)
		{
			if (value == null)
				return false;
			// A change on the item itself settles the answer at once; only a clean item asks the
			// claim manager about its claims.
			if (value.DataRowStateIsSelfDirty)
				return true;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			return facade.AuthorizationScopeResourceItemClaimManager.DataRowStateIsDirty(value.AuthorizationScopeResourceItemClaims);
		}
		public override string GetKey(IAuthorizationScopeResourceItem item)
		{
			if (item == null)
				return null;
			// The id, in invariant culture, is the key only for a saved row whose id is set; a new
			// row, or one with a null id, is keyed by GetNewKey.
			if (!item.DataRowStateIsNew && item.AuthorizationScopeResourceItemId.HasValue)
				return item.AuthorizationScopeResourceItemId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		public override void LoadInstanceField(IAuthorizationScopeResourceItem item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// Names match without regard to case, and an unknown name changes nothing.
			switch (fieldName.ToUpperInvariant())
			{
				case "ACCESSLEVEL":
					if (value == null)
						return;
					item.AccessLevel = (ResourceAccessLevel)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.AccessLevel), raisePropertyChanged, updateState);
					break;
				case "ACTIONS":
					item.Actions = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.Actions), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPEID":
					var authorizationScopeId = (long?)ValidationManager.GetValidInt64(value, null, null);
					// AuthorizationScopeId is a non-nullable long, so a null from GetValidInt64
					// ends the call with the old value kept and no change raised.
					if (authorizationScopeId == null)
						return;
					item.AuthorizationScopeId = authorizationScopeId.Value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.AuthorizationScopeId), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEITEMID":
					item.AuthorizationScopeResourceItemId = (long?)ValidationManager.GetValidInt64(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.AuthorizationScopeResourceItemId), raisePropertyChanged, updateState);
					// With cascade on, a non-null id is pushed into the
					// AuthorizationScopeResourceItemId field of the claims collection. For
					// example, loading id 12 makes the claim manager set 12 as the claims' foreign
					// key. A null id is stored but not pushed down.
					if (cascade && item.AuthorizationScopeResourceItemId.HasValue)
					{
						facade.AuthorizationScopeResourceItemClaimManager.LoadInstanceField(item.AuthorizationScopeResourceItemClaims, "AuthorizationScopeResourceItemId", item.AuthorizationScopeResourceItemId, cascade, raisePropertyChanged, updateState);
					}
					break;
				case "ISENABLED":
					if (value == null)
						return;
					item.IsEnabled = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.IsEnabled), raisePropertyChanged, updateState);
					break;
				case "RESOURCE":
					// Resource and ResourceItemId use the same GetValidString arguments, including
					// the limit of 200, as Validate does, so loading and validating apply one
					// rule.
					item.Resource = (string)ValidationManager.GetValidString(value, false, 200);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.Resource), raisePropertyChanged, updateState);
					break;
				case "RESOURCEITEMID":
					item.ResourceItemId = (string)ValidationManager.GetValidString(value, false, 200);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.ResourceItemId), raisePropertyChanged, updateState);
					break;
				case "SUBACTIONS":
					item.SubActions = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.SubActions), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPE":
					item.AuthorizationScope = value as IAuthorizationScope;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.AuthorizationScope), raisePropertyChanged, updateState);
					// With cascade on, the scope's id is copied into AuthorizationScopeId through
					// this same method. A scope with a null id leaves that field unchanged.
					if (cascade && item.AuthorizationScope?.AuthorizationScopeId != null)
						this.LoadInstanceField(item, "AuthorizationScopeId", item.AuthorizationScope.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEITEMCLAIMS":
					// The collection is set through SetAuthorizationScopeResourceItemClaims. A
					// value that is not an IDataRowProvider of claims arrives there as null.
					item.SetAuthorizationScopeResourceItemClaims(value as IDataRowProvider<IAuthorizationScopeResourceItemClaim>);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItem.AuthorizationScopeResourceItemClaims), raisePropertyChanged, updateState);
					// A newly attached collection gets the item's current id when cascade is on,
					// so claims loaded before they were attached still end up pointing at this
					// item.
					if (cascade && item.AuthorizationScopeResourceItemId.HasValue)
						facade.AuthorizationScopeResourceItemClaimManager.LoadInstanceField(item.AuthorizationScopeResourceItemClaims, "AuthorizationScopeResourceItemId", item.AuthorizationScopeResourceItemId, cascade, raisePropertyChanged, updateState);
					break;
			}
		}
		public override BrokenRuleCollection Validate(IAuthorizationScopeResourceItem value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.Actions = ValidationManager.GetValidString(value.Actions, false, null);
				value.Resource = ValidationManager.GetValidString(value.Resource, false, 200);
				value.ResourceItemId = ValidationManager.GetValidString(value.ResourceItemId, false, 200);
				value.SubActions = ValidationManager.GetValidString(value.SubActions, false, null);
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			if (settings.ValidateChildren)
			{
				// Claims are validated with the caller's own settings, and their broken rules are
				// merged into this result.
				result.Import(facade.AuthorizationScopeResourceItemClaimManager.Validate(value.AuthorizationScopeResourceItemClaims, settings));
			}
			// A parent is validated without its children, which would come back to this item.
			if (settings.ValidateParents)
			{
				// Only ValidateProperties is taken from the caller; the remaining settings stay at
				// their ValidationSettings defaults.
				var parentSettings = new ValidationSettings { ValidateProperties = settings.ValidateProperties, ValidateParents = true };
				result.Import(facade.AuthorizationScopeManager.Validate(value.AuthorizationScope, parentSettings));
			}
			return result;
		}

		#endregion
		#region Internal Methods

		internal override void Initialize(IAuthorizationScopeResourceItem value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					// Reset blanks each field that IsIncluded accepts for its key kind and data
					// type. AccessLevel goes to ResourceAccessLevel.Disabled, the primary key to
					// null, AuthorizationScopeId to 0, strings to empty and IsEnabled to false.
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IAuthorizationScopeResourceItem.AccessLevel)))
						value.AccessLevel = ResourceAccessLevel.Disabled;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceItem.Actions)))
						value.Actions = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeResourceItem.AuthorizationScopeId)))
						value.AuthorizationScopeId = 0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeResourceItem.AuthorizationScopeResourceItemId)))
						value.AuthorizationScopeResourceItemId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeResourceItem.IsEnabled)))
						value.IsEnabled = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceItem.Resource)))
						value.Resource = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceItem.ResourceItemId)))
						value.ResourceItemId = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceItem.SubActions)))
						value.SubActions = string.Empty;
					break;
				case FieldInitializeOption.Validate:
					this.Validate(value);
					break;
			}
			if (settings.ClearBusinessRules)
				(value as IBusinessRulesProvider)?.BusinessRules.Clear();
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			switch (settings.ChildInitializeOption)
			{
				case RelationFieldInitializeOption.Include:
					// A call that came up from a claim carries child
					// "AuthorizationScopeResourceItemClaim", so the claims are skipped. Otherwise
					// they are initialized with this entity named as their parent, which the claim
					// manager checks before it climbs back here.
					if (child != "AuthorizationScopeResourceItemClaim")
						facade.AuthorizationScopeResourceItemClaimManager.Initialize(value.AuthorizationScopeResourceItemClaims, settings, "AuthorizationScopeResourceItem", string.Empty);
					break;
				case RelationFieldInitializeOption.Remove:
					// Remove drops the whole claims collection by setting it to null; the claims'
					// own foreign keys are not touched.
					value.SetAuthorizationScopeResourceItemClaims(null);
					break;
			}
			switch (settings.ParentInitializeOption)
			{
				case RelationFieldInitializeOption.Include:
					// Children are handled before the parent. The scope is skipped when the call
					// came down from it. Otherwise it is given this entity as the child, the same
					// kind of marker checked at the claims step.
					if (parent != "AuthorizationScope")
						facade.AuthorizationScopeManager.Initialize(value.AuthorizationScope, settings, string.Empty, "AuthorizationScopeResourceItem");
					break;
				case RelationFieldInitializeOption.Remove:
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

		protected override void AcceptItemChanges(IDataRowContextProvider item, AcceptChangesSettings acceptChangesSettings)
		{
			var value = item as IAuthorizationScopeResourceItem;
			// Deleted items are skipped, and so are items that are clean counting their claims.
			// Because the dirty check includes the claims, an item with only changed claims still
			// goes on to accept them.
			if (value == null || value.DataRowStateIsDeleted || !this.DataRowStateIsDirty(value))
				return;
			// The item is marked Unchanged with a null context before its claims are handed to the
			// claim manager to accept their own changes.
			value.SetDataRowContext(null, DataRowState.Unchanged);
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			facade.AuthorizationScopeResourceItemClaimManager.AcceptChanges(value.AuthorizationScopeResourceItemClaims);
		}
		protected override void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
		{
			var target = destination as IAuthorizationScopeResourceItem;
			var item = source as IAuthorizationScopeResourceItem;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// The copy options are bit flags, so the primary key and the non-key fields are copied
			// independently.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.AuthorizationScopeResourceItemId = item.AuthorizationScopeResourceItemId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.AccessLevel = item.AccessLevel;
				target.Actions = item.Actions;
				target.AuthorizationScopeId = item.AuthorizationScopeId;
				target.IsEnabled = item.IsEnabled;
				target.Resource = item.Resource;
				target.ResourceItemId = item.ResourceItemId;
				target.SubActions = item.SubActions;
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			if (copySettings.ChildrenOption != MergeOption.None)
			{
				// An import that came up from a claim leaves the claims alone. Otherwise a target
				// that has a collection merges the source's claims into it, and a target without
				// one gets a copy of the source collection. The cast to IDataRowProvider gives
				// null if Copy returns some other type.
				if (child != "AuthorizationScopeResourceItemClaim")
				{
					if (target.AuthorizationScopeResourceItemClaims != null)
						facade.AuthorizationScopeResourceItemClaimManager.Import(target.AuthorizationScopeResourceItemClaims, item.AuthorizationScopeResourceItemClaims, copySettings, "AuthorizationScopeResourceItem", string.Empty);
					else if (item.AuthorizationScopeResourceItemClaims != null)
						target.SetAuthorizationScopeResourceItemClaims(facade.AuthorizationScopeResourceItemClaimManager.Copy(item.AuthorizationScopeResourceItemClaims, copySettings, "AuthorizationScopeResourceItem", string.Empty) as IDataRowProvider<IAuthorizationScopeResourceItemClaim>);
				}
			}
			if (copySettings.ParentOption != MergeOption.None)
			{
				// The parent scope is merged or copied in the same way after the claims, and is
				// skipped when the import came down from the scope.
				if (parent != "AuthorizationScope")
				{
					if (target.AuthorizationScope != null)
						facade.AuthorizationScopeManager.Import(target.AuthorizationScope, item.AuthorizationScope, copySettings, string.Empty, "AuthorizationScopeResourceItem");
					else if (item.AuthorizationScope != null)
						target.AuthorizationScope = facade.AuthorizationScopeManager.Copy(item.AuthorizationScope, copySettings, string.Empty, "AuthorizationScopeResourceItem");
				}
			}
			// The row context is set only after the fields, the claims and the parent are in
			// place.
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// Set only by the constructor. Every related manager and the resource factory are reached
		/// through it.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeResourceItemManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public AuthorizationScopeResourceItemManager(IEntityFacadeManager entityFacadeManager)
			: base("AuthorizationScopeResourceItem")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
