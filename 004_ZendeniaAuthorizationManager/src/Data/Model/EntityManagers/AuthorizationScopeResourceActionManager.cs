/*
 * Manages a resource action that sits between a parent scope and a collection of claims, so every
 * relation step runs in both directions through the facade stored by the constructor. Loading the
 * action key with cascade pushes it down into each claim, while loading the scope with cascade
 * pulls the scope key up into the action's foreign key. Validation, initialization and import
 * handle the claims first and the parent scope second. Each step is guarded by its own settings
 * option and by the parent and child names that stop the walk from returning to where it started.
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
	/// Manages authorization scope resource actions, with their claims: keys, field loading,
	/// copying, importing and merging, validation, initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class AuthorizationScopeResourceActionManager<TEntity, TList> : EntityManagerBase<IAuthorizationScopeResourceAction, TEntity, TList, AuthorizationScopeResourceActionField>
		where TEntity : IAuthorizationScopeResourceAction
		where TList : IEnumerable<IAuthorizationScopeResourceAction>
	{
		#region Public Methods

		/// <summary>
		/// Busy when the action itself reports busy through IBusyParentProvider or when its claims
		/// collection is busy; a null action is not busy.
		/// </summary>
		public override bool DataRowIsBusy(IAuthorizationScopeResourceAction value)
		{
			if (value == null)
				return false;
			if ((value as IBusyParentProvider)?.IsSelfBusy == true)
				return true;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			return facade.AuthorizationScopeResourceActionClaimManager.DataRowIsBusy(value.AuthorizationScopeResourceActionClaims);
		}
		/// <summary>
		/// Dirty when the action row changed or any claim did; the parent scope is not consulted.
		/// </summary>
		public override bool DataRowStateIsDirty(IAuthorizationScopeResourceAction value)
		{
			if (value == null)
				return false;
			if (value.DataRowStateIsSelfDirty)
				return true;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			return facade.AuthorizationScopeResourceActionClaimManager.DataRowStateIsDirty(value.AuthorizationScopeResourceActionClaims);
		}
		/// <summary>
		/// Saved actions are keyed by their id in invariant culture, for example 305 as "305". New
		/// actions, or ones without an id, use GetNewKey.
		/// </summary>
		public override string GetKey(IAuthorizationScopeResourceAction item)
		{
			if (item == null)
				return null;
			if (!item.DataRowStateIsNew && item.AuthorizationScopeResourceActionId.HasValue)
				return item.AuthorizationScopeResourceActionId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		/// <summary>
		/// Sets one property by name, matched case-insensitively, and raises its change
		/// notification. Unknown names are ignored, and null values for enum and bool fields return
		/// early.
		/// </summary>
		public override void LoadInstanceField(IAuthorizationScopeResourceAction item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			switch (fieldName.ToUpperInvariant())
			{
				case "ACCESSLEVEL":
					if (value == null)
						return;
					// Unboxes directly to ResourceAccessLevel, so the value must already be boxed
					// as a matching type.
					item.AccessLevel = (ResourceAccessLevel)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.AccessLevel), raisePropertyChanged, updateState);
					break;
				case "ACTIONS":
					item.Actions = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.Actions), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPEID":
					// AuthorizationScopeId is a non-nullable foreign key, so a null result from
					// the conversion leaves the current value and raises no notification.
					var authorizationScopeId = (long?)ValidationManager.GetValidInt64(value, null, null);
					if (authorizationScopeId == null)
						return;
					item.AuthorizationScopeId = authorizationScopeId.Value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.AuthorizationScopeId), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEACTIONID":
					// With cascade on and a key present, the key is written into every claim's
					// AuthorizationScopeResourceActionId, so assigning 305 makes all claims point
					// at 305. A null key leaves the claims as they were.
					item.AuthorizationScopeResourceActionId = (long?)ValidationManager.GetValidInt64(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.AuthorizationScopeResourceActionId), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScopeResourceActionId.HasValue)
					{
						facade.AuthorizationScopeResourceActionClaimManager.LoadInstanceField(item.AuthorizationScopeResourceActionClaims, "AuthorizationScopeResourceActionId", item.AuthorizationScopeResourceActionId, cascade, raisePropertyChanged, updateState);
					}
					break;
				case "ISENABLED":
					if (value == null)
						return;
					item.IsEnabled = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.IsEnabled), raisePropertyChanged, updateState);
					break;
				case "RESOURCES":
					item.Resources = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.Resources), raisePropertyChanged, updateState);
					break;
				case "SUBACTIONS":
					item.SubActions = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.SubActions), raisePropertyChanged, updateState);
					break;
				case "VALIDFORRESOURCEACTIONITEMS":
					if (value == null)
						return;
					item.ValidForResourceActionItems = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.ValidForResourceActionItems), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPE":
					// Anything other than a scope, including null, clears the reference. With
					// cascade on and the scope key known, the method recurses to set
					// AuthorizationScopeId, so a scope with id 15 leaves the action's foreign key
					// at 15.
					item.AuthorizationScope = value as IAuthorizationScope;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.AuthorizationScope), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScope?.AuthorizationScopeId != null)
						this.LoadInstanceField(item, "AuthorizationScopeId", item.AuthorizationScope.AuthorizationScopeId, cascade, raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEACTIONCLAIMS":
					// A value that is not a claim provider clears the collection; cascade then
					// stamps the action key onto the newly set claims.
					item.SetAuthorizationScopeResourceActionClaims(value as IDataRowProvider<IAuthorizationScopeResourceActionClaim>);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceAction.AuthorizationScopeResourceActionClaims), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScopeResourceActionId.HasValue)
						facade.AuthorizationScopeResourceActionClaimManager.LoadInstanceField(item.AuthorizationScopeResourceActionClaims, "AuthorizationScopeResourceActionId", item.AuthorizationScopeResourceActionId, cascade, raisePropertyChanged, updateState);
					break;
			}
		}
		/// <summary>
		/// Collects broken rules from the claims and, when asked, from the parent scope. The
		/// action's own strings are rewritten in place, not reported. A null value gives an empty
		/// collection, and null settings give a default one.
		/// </summary>
		public override BrokenRuleCollection Validate(IAuthorizationScopeResourceAction value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.Actions = ValidationManager.GetValidString(value.Actions, false, null);
				value.Resources = ValidationManager.GetValidString(value.Resources, false, null);
				value.SubActions = ValidationManager.GetValidString(value.SubActions, false, null);
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			if (settings.ValidateChildren)
			{
				// Claims receive the same settings, so with ValidateParents set each claim also
				// validates this action again through its own parent step.
				result.Import(facade.AuthorizationScopeResourceActionClaimManager.Validate(value.AuthorizationScopeResourceActionClaims, settings));
			}
			// A parent is validated without its children, which would come back to this item.
			if (settings.ValidateParents)
			{
				var parentSettings = new ValidationSettings { ValidateProperties = settings.ValidateProperties, ValidateParents = true };
				result.Import(facade.AuthorizationScopeManager.Validate(value.AuthorizationScope, parentSettings));
			}
			return result;
		}

		#endregion
		#region Internal Methods

		/// <summary>
		/// Resets or validates fields, optionally clears business rules, then handles the claims
		/// and finally the parent scope, each by its own option.
		/// </summary>
		internal override void Initialize(IAuthorizationScopeResourceAction value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					// Reset values are AccessLevel None, empty strings, a foreign key of 0, a null
					// key and false flags, each applied only to fields IsIncluded accepts.
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IAuthorizationScopeResourceAction.AccessLevel)))
						value.AccessLevel = ResourceAccessLevel.None;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceAction.Actions)))
						value.Actions = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeResourceAction.AuthorizationScopeId)))
						value.AuthorizationScopeId = 0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeResourceAction.AuthorizationScopeResourceActionId)))
						value.AuthorizationScopeResourceActionId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeResourceAction.IsEnabled)))
						value.IsEnabled = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceAction.Resources)))
						value.Resources = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceAction.SubActions)))
						value.SubActions = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeResourceAction.ValidForResourceActionItems)))
						value.ValidForResourceActionItems = false;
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
					// Claims are told their parent is a resource action, so they do not initialize
					// it again; the step is skipped when the call came from the claim manager.
					if (child != "AuthorizationScopeResourceActionClaim")
						facade.AuthorizationScopeResourceActionClaimManager.Initialize(value.AuthorizationScopeResourceActionClaims, settings, "AuthorizationScopeResourceAction", string.Empty);
					break;
				case RelationFieldInitializeOption.Remove:
					value.SetAuthorizationScopeResourceActionClaims(null);
					break;
			}
			switch (settings.ParentInitializeOption)
			{
				case RelationFieldInitializeOption.Include:
					// The scope is told it is reached from a resource action, so it skips its
					// resource actions collection; the step is skipped when the call came from the
					// scope manager.
					if (parent != "AuthorizationScope")
						facade.AuthorizationScopeManager.Initialize(value.AuthorizationScope, settings, string.Empty, "AuthorizationScopeResourceAction");
					break;
				case RelationFieldInitializeOption.Remove:
					// Remove clears only the reference; AuthorizationScopeId keeps its value.
					value.AuthorizationScope = null;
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
		/// Skips deleted rows and rows that DataRowStateIsDirty finds clean, claims included.
		/// Otherwise it marks the action Unchanged with no context and lets the claim manager
		/// accept the claims. The parent scope is left alone.
		/// </summary>
		protected override void AcceptItemChanges(IDataRowContextProvider item, AcceptChangesSettings acceptChangesSettings)
		{
			var value = item as IAuthorizationScopeResourceAction;
			if (value == null || value.DataRowStateIsDeleted || !this.DataRowStateIsDirty(value))
				return;
			value.SetDataRowContext(null, DataRowState.Unchanged);
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			facade.AuthorizationScopeResourceActionClaimManager.AcceptChanges(value.AuthorizationScopeResourceActionClaims);
		}
		/// <summary>
		/// Copies the key under AutomaticPrimaryKeys and the other fields, including the
		/// AuthorizationScopeId foreign key, under ManualNonPrimaryKeys. It then merges the claims
		/// and the parent scope before setting the row context last.
		/// </summary>
		protected override void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
		{
			var target = destination as IAuthorizationScopeResourceAction;
			var item = source as IAuthorizationScopeResourceAction;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.AuthorizationScopeResourceActionId = item.AuthorizationScopeResourceActionId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.AccessLevel = item.AccessLevel;
				target.Actions = item.Actions;
				target.AuthorizationScopeId = item.AuthorizationScopeId;
				target.IsEnabled = item.IsEnabled;
				target.Resources = item.Resources;
				target.SubActions = item.SubActions;
				target.ValidForResourceActionItems = item.ValidForResourceActionItems;
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// An existing claims collection on the target receives an import, and a missing one
			// becomes a copy of the source's claims. The parent name passed keeps the claims from
			// importing this action back.
			if (copySettings.ChildrenOption != MergeOption.None)
			{
				if (child != "AuthorizationScopeResourceActionClaim")
				{
					if (target.AuthorizationScopeResourceActionClaims != null)
						facade.AuthorizationScopeResourceActionClaimManager.Import(target.AuthorizationScopeResourceActionClaims, item.AuthorizationScopeResourceActionClaims, copySettings, "AuthorizationScopeResourceAction", string.Empty);
					else if (item.AuthorizationScopeResourceActionClaims != null)
						target.SetAuthorizationScopeResourceActionClaims(facade.AuthorizationScopeResourceActionClaimManager.Copy(item.AuthorizationScopeResourceActionClaims, copySettings, "AuthorizationScopeResourceAction", string.Empty) as IDataRowProvider<IAuthorizationScopeResourceActionClaim>);
				}
			}
			// The same merge-or-copy rule applies to the parent scope, passing the child name so
			// the scope does not import its resource actions back into this action.
			if (copySettings.ParentOption != MergeOption.None)
			{
				if (parent != "AuthorizationScope")
				{
					if (target.AuthorizationScope != null)
						facade.AuthorizationScopeManager.Import(target.AuthorizationScope, item.AuthorizationScope, copySettings, string.Empty, "AuthorizationScopeResourceAction");
					else if (item.AuthorizationScope != null)
						target.AuthorizationScope = facade.AuthorizationScopeManager.Copy(item.AuthorizationScope, copySettings, string.Empty, "AuthorizationScopeResourceAction");
				}
			}
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// Set once by the constructor and used for the resource factory and both related managers.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeResourceActionManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public AuthorizationScopeResourceActionManager(IEntityFacadeManager entityFacadeManager)
			: base("AuthorizationScopeResourceAction")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
