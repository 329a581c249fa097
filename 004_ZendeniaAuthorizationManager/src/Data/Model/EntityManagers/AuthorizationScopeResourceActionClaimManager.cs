/*
 * Keeps a single claim of a scope resource action in step with its parent resource action, through
 * the generic facade stored by the constructor. A claim has no child collections, so its relation
 * work only goes upward. Loading the parent with cascade copies the parent key into the claim's
 * foreign key, and validation, initialization and import reach the parent only when their parent
 * options ask for it. The parent and child names passed along keep the resource action manager
 * from coming back down into the claims.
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
	/// Manages authorization scope resource action claims: keys, field loading, copying, importing
	/// and merging, validation, initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class AuthorizationScopeResourceActionClaimManager<TEntity, TList> : EntityManagerBase<IAuthorizationScopeResourceActionClaim, TEntity, TList, AuthorizationScopeResourceActionClaimField>
		where TEntity : IAuthorizationScopeResourceActionClaim
		where TList : IEnumerable<IAuthorizationScopeResourceActionClaim>
	{
		#region Public Methods

		/// <summary>
		/// Saved claims are keyed by their id in invariant culture, so 88 gives "88". New claims,
		/// or claims with no id, use GetNewKey.
		/// </summary>
		public override string GetKey(IAuthorizationScopeResourceActionClaim item)
		{
			if (item == null)
				return null;
			if (!item.DataRowStateIsNew && item.AuthorizationScopeResourceActionClaimId.HasValue)
				return item.AuthorizationScopeResourceActionClaimId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		/// <summary>
		/// Sets one property by name, matched case-insensitively, and raises its change
		/// notification. Unknown names are ignored, and null values for the enum and bool fields
		/// return without changing anything.
		/// </summary>
		public override void LoadInstanceField(IAuthorizationScopeResourceActionClaim item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			switch (fieldName.ToUpperInvariant())
			{
				case "AUTHORIZATIONSCOPERESOURCEACTIONCLAIMID":
					item.AuthorizationScopeResourceActionClaimId = (long?)ValidationManager.GetValidInt64(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceActionClaim.AuthorizationScopeResourceActionClaimId), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEACTIONID":
					// The foreign key is not nullable, so when the conversion yields null the
					// method returns and the previous parent id stays.
					var authorizationScopeResourceActionId = (long?)ValidationManager.GetValidInt64(value, null, null);
					if (authorizationScopeResourceActionId == null)
						return;
					item.AuthorizationScopeResourceActionId = authorizationScopeResourceActionId.Value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceActionClaim.AuthorizationScopeResourceActionId), raisePropertyChanged, updateState);
					break;
				case "CLAIMTYPE":
					item.ClaimType = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceActionClaim.ClaimType), raisePropertyChanged, updateState);
					break;
				case "COMPARISONOPERATOR":
					if (value == null)
						return;
					// The enum is unboxed directly from the value, so the value must arrive boxed
					// as a matching type or the cast throws.
					item.ComparisonOperator = (ComparisonOperator)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceActionClaim.ComparisonOperator), raisePropertyChanged, updateState);
					break;
				case "ISENABLED":
					if (value == null)
						return;
					item.IsEnabled = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceActionClaim.IsEnabled), raisePropertyChanged, updateState);
					break;
				case "VALUE":
					item.Value = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceActionClaim.Value), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEACTION":
					// Anything that is not a resource action, including null, clears the parent.
					// With cascade on and a parent key known, this method calls itself for
					// AuthorizationScopeResourceActionId, so a parent with id 7 leaves the claim's
					// foreign key at 7.
					item.AuthorizationScopeResourceAction = value as IAuthorizationScopeResourceAction;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceActionClaim.AuthorizationScopeResourceAction), raisePropertyChanged, updateState);
					if (cascade && item.AuthorizationScopeResourceAction?.AuthorizationScopeResourceActionId != null)
						this.LoadInstanceField(item, "AuthorizationScopeResourceActionId", item.AuthorizationScopeResourceAction.AuthorizationScopeResourceActionId, cascade, raisePropertyChanged, updateState);
					break;
			}
		}
		/// <summary>
		/// Returns broken rules from the parent only. The claim's own strings are rewritten in
		/// place by GetValidString rather than reported. A null value gives an empty collection,
		/// and null settings give a default one.
		/// </summary>
		public override BrokenRuleCollection Validate(IAuthorizationScopeResourceActionClaim value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.ClaimType = ValidationManager.GetValidString(value.ClaimType, false, null);
				value.Value = ValidationManager.GetValidString(value.Value, false, null);
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// A parent is validated without its children, which would come back to this item.
			if (settings.ValidateParents)
			{
				var parentSettings = new ValidationSettings { ValidateProperties = settings.ValidateProperties, ValidateParents = true };
				result.Import(facade.AuthorizationScopeResourceActionManager.Validate(value.AuthorizationScopeResourceAction, parentSettings));
			}
			return result;
		}

		#endregion
		#region Internal Methods

		/// <summary>
		/// Resets or validates fields, optionally clears business rules, then includes or detaches
		/// the parent resource action.
		/// </summary>
		internal override void Initialize(IAuthorizationScopeResourceActionClaim value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					// Reset values are a null key, a foreign key of 0, empty strings, a disabled
					// flag and the zero value of ComparisonOperator, each applied only to fields
					// IsIncluded accepts.
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeResourceActionClaim.AuthorizationScopeResourceActionClaimId)))
						value.AuthorizationScopeResourceActionClaimId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeResourceActionClaim.AuthorizationScopeResourceActionId)))
						value.AuthorizationScopeResourceActionId = 0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceActionClaim.ClaimType)))
						value.ClaimType = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IAuthorizationScopeResourceActionClaim.ComparisonOperator)))
						value.ComparisonOperator = (ComparisonOperator)0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeResourceActionClaim.IsEnabled)))
						value.IsEnabled = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceActionClaim.Value)))
						value.Value = string.Empty;
					break;
				case FieldInitializeOption.Validate:
					this.Validate(value);
					break;
			}
			if (settings.ClearBusinessRules)
				(value as IBusinessRulesProvider)?.BusinessRules.Clear();
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			switch (settings.ParentInitializeOption)
			{
				// The parent is told it is being reached from a claim, so it does not initialize
				// its claims again. When this call itself came from the resource action, the step
				// is skipped.
				case RelationFieldInitializeOption.Include:
					if (parent != "AuthorizationScopeResourceAction")
						facade.AuthorizationScopeResourceActionManager.Initialize(value.AuthorizationScopeResourceAction, settings, string.Empty, "AuthorizationScopeResourceActionClaim");
					break;
				case RelationFieldInitializeOption.Remove:
					// Remove only drops the reference; AuthorizationScopeResourceActionId keeps
					// its value.
					value.AuthorizationScopeResourceAction = null;
					break;
			}
		}

		#endregion
		#region Protected Members

		protected override IResourceFactory ResourceFactory
		{
			get { return this.EntityFacadeManager.ResourceFactory; }
		}

		/// <summary>
		/// Copies the key when AutomaticPrimaryKeys is set and the other fields when
		/// ManualNonPrimaryKeys is set. It then handles the parent and sets the row context last.
		/// </summary>
		protected override void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
		{
			var target = destination as IAuthorizationScopeResourceActionClaim;
			var item = source as IAuthorizationScopeResourceActionClaim;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.AuthorizationScopeResourceActionClaimId = item.AuthorizationScopeResourceActionClaimId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.AuthorizationScopeResourceActionId = item.AuthorizationScopeResourceActionId;
				target.ClaimType = item.ClaimType;
				target.ComparisonOperator = item.ComparisonOperator;
				target.IsEnabled = item.IsEnabled;
				target.Value = item.Value;
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// An existing target parent receives an import of the source parent, and a missing one
			// is replaced by a copy of the source parent. The child name passed keeps the parent
			// from importing its claims back in.
			if (copySettings.ParentOption != MergeOption.None)
			{
				if (parent != "AuthorizationScopeResourceAction")
				{
					if (target.AuthorizationScopeResourceAction != null)
						facade.AuthorizationScopeResourceActionManager.Import(target.AuthorizationScopeResourceAction, item.AuthorizationScopeResourceAction, copySettings, string.Empty, "AuthorizationScopeResourceActionClaim");
					else if (item.AuthorizationScopeResourceAction != null)
						target.AuthorizationScopeResourceAction = facade.AuthorizationScopeResourceActionManager.Copy(item.AuthorizationScopeResourceAction, copySettings, string.Empty, "AuthorizationScopeResourceActionClaim");
				}
			}
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// Set once by the constructor and used for the resource factory and the parent's manager.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeResourceActionClaimManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public AuthorizationScopeResourceActionClaimManager(IEntityFacadeManager entityFacadeManager)
			: base("AuthorizationScopeResourceActionClaim")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
