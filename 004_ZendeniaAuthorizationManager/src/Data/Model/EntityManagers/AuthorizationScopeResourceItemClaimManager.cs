/*
 * Loads, resets, copies and validates authorization scope resource item claims, each of which
 * belongs to one authorization scope resource item. Field values arrive by name through
 * LoadInstanceField and go through ValidationManager. Setting the parent object with cascade on
 * copies the parent's id into the claim's foreign key. Every call up to the parent goes through
 * the item manager on the shared GenericEntityFacade and passes the child name
 * "AuthorizationScopeResourceItemClaim". Calls from the item manager arrive with parent
 * "AuthorizationScopeResourceItem". These markers keep initialize and import from bouncing back
 * and forth between the two managers.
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
	/// Manages authorization scope resource item claims: keys, field loading, copying, importing
	/// and merging, validation, initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class AuthorizationScopeResourceItemClaimManager<TEntity, TList> : EntityManagerBase<IAuthorizationScopeResourceItemClaim, TEntity, TList, AuthorizationScopeResourceItemClaimField>
		where TEntity : IAuthorizationScopeResourceItemClaim
		where TList : IEnumerable<IAuthorizationScopeResourceItemClaim>
	{
		#region Public Methods

		public override string GetKey(IAuthorizationScopeResourceItemClaim item)
		{
			if (item == null)
				return null;
			// A row that is not new and has an id is keyed by that id in invariant culture, so id
			// 42 gives "42" under any culture. New rows, and rows whose id is still null, get
			// their key from GetNewKey instead.
			if (!item.DataRowStateIsNew && item.AuthorizationScopeResourceItemClaimId.HasValue)
				return item.AuthorizationScopeResourceItemClaimId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		public override void LoadInstanceField(IAuthorizationScopeResourceItemClaim item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			// Field names match without regard to case, so "claimType" and "CLAIMTYPE" both reach
			// the ClaimType case. An unknown name falls through the switch and changes nothing.
			switch (fieldName.ToUpperInvariant())
			{
				case "AUTHORIZATIONSCOPERESOURCEITEMCLAIMID":
					item.AuthorizationScopeResourceItemClaimId = (long?)ValidationManager.GetValidInt64(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItemClaim.AuthorizationScopeResourceItemClaimId), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEITEMID":
					var authorizationScopeResourceItemId = (long?)ValidationManager.GetValidInt64(value, null, null);
					// The foreign key is a non-nullable long, so when GetValidInt64 yields null
					// the method returns early: the old key stays and no property change is
					// raised.
					if (authorizationScopeResourceItemId == null)
						return;
					item.AuthorizationScopeResourceItemId = authorizationScopeResourceItemId.Value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItemClaim.AuthorizationScopeResourceItemId), raisePropertyChanged, updateState);
					break;
				case "CLAIMTYPE":
					item.ClaimType = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItemClaim.ClaimType), raisePropertyChanged, updateState);
					break;
				case "COMPARISONOPERATOR":
					// ComparisonOperator and IsEnabled cannot hold null, so a null value is
					// ignored. Any other value is unboxed directly and must be boxed as a type the
					// cast accepts.
					if (value == null)
						return;
					item.ComparisonOperator = (ComparisonOperator)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItemClaim.ComparisonOperator), raisePropertyChanged, updateState);
					break;
				case "ISENABLED":
					if (value == null)
						return;
					item.IsEnabled = (bool)value;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItemClaim.IsEnabled), raisePropertyChanged, updateState);
					break;
				case "VALUE":
					item.Value = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItemClaim.Value), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONSCOPERESOURCEITEM":
					item.AuthorizationScopeResourceItem = value as IAuthorizationScopeResourceItem;
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationScopeResourceItemClaim.AuthorizationScopeResourceItem), raisePropertyChanged, updateState);
					// With cascade on, setting the parent also copies its id into
					// AuthorizationScopeResourceItemId through this same method. For example, a
					// parent with id 7 sets the claim's foreign key to 7. A parent whose id is
					// null leaves the key as it was.
					if (cascade && item.AuthorizationScopeResourceItem?.AuthorizationScopeResourceItemId != null)
						this.LoadInstanceField(item, "AuthorizationScopeResourceItemId", item.AuthorizationScopeResourceItem.AuthorizationScopeResourceItemId, cascade, raisePropertyChanged, updateState);
					break;
			}
		}
		public override BrokenRuleCollection Validate(IAuthorizationScopeResourceItemClaim value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				// ClaimType and Value are replaced in place by what GetValidString returns, so
				// Validate can change the entity it checks.
				value.ClaimType = ValidationManager.GetValidString(value.ClaimType, false, null);
				value.Value = ValidationManager.GetValidString(value.Value, false, null);
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			// A parent is validated without its children, which would come back to this item.
			if (settings.ValidateParents)
			{
				// Only ValidateProperties is carried over from the caller; every other setting
				// keeps its ValidationSettings default.
				var parentSettings = new ValidationSettings { ValidateProperties = settings.ValidateProperties, ValidateParents = true };
				result.Import(facade.AuthorizationScopeResourceItemManager.Validate(value.AuthorizationScopeResourceItem, parentSettings));
			}
			return result;
		}

		#endregion
		#region Internal Methods

		internal override void Initialize(IAuthorizationScopeResourceItemClaim value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			switch (settings.FieldInitializeOption)
			{
				// Reset blanks each field that IsIncluded accepts. The primary key goes to null,
				// so GetKey falls back to GetNewKey. The foreign key and the operator go to 0,
				// strings to empty and IsEnabled to false. The primary key is tested against
				// AutomaticPrimaryKeys and every other field against ManualNonPrimaryKeys.
				case FieldInitializeOption.Reset:
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeResourceItemClaim.AuthorizationScopeResourceItemClaimId)))
						value.AuthorizationScopeResourceItemClaimId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int64, nameof(IAuthorizationScopeResourceItemClaim.AuthorizationScopeResourceItemId)))
						value.AuthorizationScopeResourceItemId = 0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceItemClaim.ClaimType)))
						value.ClaimType = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int32, nameof(IAuthorizationScopeResourceItemClaim.ComparisonOperator)))
						value.ComparisonOperator = (ComparisonOperator)0;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Boolean, nameof(IAuthorizationScopeResourceItemClaim.IsEnabled)))
						value.IsEnabled = false;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationScopeResourceItemClaim.Value)))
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
				case RelationFieldInitializeOption.Include:
					// A call coming down from the item manager carries parent
					// "AuthorizationScopeResourceItem", so the parent is skipped. Otherwise the
					// parent is initialized with this entity named as the child, which stops it
					// from descending back into its claims.
					if (parent != "AuthorizationScopeResourceItem")
						facade.AuthorizationScopeResourceItemManager.Initialize(value.AuthorizationScopeResourceItem, settings, string.Empty, "AuthorizationScopeResourceItemClaim");
					break;
				case RelationFieldInitializeOption.Remove:
					// Remove detaches only the parent object; AuthorizationScopeResourceItemId
					// keeps its value.
					value.AuthorizationScopeResourceItem = null;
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
			var target = destination as IAuthorizationScopeResourceItemClaim;
			var item = source as IAuthorizationScopeResourceItemClaim;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// The copy options are bit flags, so the primary key and the non-key fields are copied
			// independently, and both groups can be copied in one call.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.AuthorizationScopeResourceItemClaimId = item.AuthorizationScopeResourceItemClaimId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.AuthorizationScopeResourceItemId = item.AuthorizationScopeResourceItemId;
				target.ClaimType = item.ClaimType;
				target.ComparisonOperator = item.ComparisonOperator;
				target.IsEnabled = item.IsEnabled;
				target.Value = item.Value;
			}
			var facade = this.EntityFacadeManager.GenericEntityFacade;
			if (copySettings.ParentOption != MergeOption.None)
			{
				// A target that already has a parent merges the source's parent into it. A target
				// without one gets a copy of the source's parent. When neither has a parent,
				// nothing is done.
				if (parent != "AuthorizationScopeResourceItem")
				{
					if (target.AuthorizationScopeResourceItem != null)
						facade.AuthorizationScopeResourceItemManager.Import(target.AuthorizationScopeResourceItem, item.AuthorizationScopeResourceItem, copySettings, string.Empty, "AuthorizationScopeResourceItemClaim");
					else if (item.AuthorizationScopeResourceItem != null)
						target.AuthorizationScopeResourceItem = facade.AuthorizationScopeResourceItemManager.Copy(item.AuthorizationScopeResourceItem, copySettings, string.Empty, "AuthorizationScopeResourceItemClaim");
				}
			}
			// The row context is set last, after the fields and the parent have been brought over.
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// Set only by the constructor. Every call to related managers and to the resource factory
		/// goes through it.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeResourceItemClaimManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public AuthorizationScopeResourceItemClaimManager(IEntityFacadeManager entityFacadeManager)
			: base("AuthorizationScopeResourceItemClaim")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
