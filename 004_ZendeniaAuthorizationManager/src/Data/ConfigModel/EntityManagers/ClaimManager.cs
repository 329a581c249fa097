/*
 * Maps claim fields between loose values and the typed entity for the shared entity-manager base;
 * a claim is a 64-bit id, a type and a value. Keys, field loading, validation, reset and import
 * follow the same pattern as the other managers, and no related entity is followed.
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
	/// Manages claims: keys, field loading, copying, importing and merging, validation,
	/// initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class ClaimManager<TEntity, TList> : EntityManagerBase<IClaim, TEntity, TList, ClaimField>
		where TEntity : IClaim
		where TList : IEnumerable<IClaim>
	{
		#region Public Methods

		public override string GetKey(IClaim item)
		{
			if (item == null)
				return null;
			// The long id is rendered directly, so 9000000000 gives "9000000000". A new or id-less
			// claim takes GetNewKey.
			if (!item.DataRowStateIsNew && item.ClaimId.HasValue)
				return item.ClaimId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		public override void LoadInstanceField(IClaim item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			// Name matching is case-insensitive; "VALUE" matches the Value property only, and any
			// other name leaves the claim untouched.
			switch (fieldName.ToUpperInvariant())
			{
				case "CLAIMID":
					// The id goes through GetValidInt64 and is stored as a long?, where the other
					// managers here use int ids.
					item.ClaimId = (long?)ValidationManager.GetValidInt64(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IClaim.ClaimId), raisePropertyChanged, updateState);
					break;
				case "CLAIMTYPE":
					item.ClaimType = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IClaim.ClaimType), raisePropertyChanged, updateState);
					break;
				case "VALUE":
					item.Value = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IClaim.Value), raisePropertyChanged, updateState);
					break;
			}
		}
		public override BrokenRuleCollection Validate(IClaim value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			// Only ClaimType and Value are normalized in place; no rule is added, so the result is
			// always empty.
			if (settings.ValidateProperties)
			{
				value.ClaimType = ValidationManager.GetValidString(value.ClaimType, false, null);
				value.Value = ValidationManager.GetValidString(value.Value, false, null);
			}
			return result;
		}

		#endregion
		#region Internal Methods

		internal override void Initialize(IClaim value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					// The id is reset under AutomaticPrimaryKeys with DataType.Int64, matching its
					// long type.
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int64, nameof(IClaim.ClaimId)))
						value.ClaimId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IClaim.ClaimType)))
						value.ClaimType = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IClaim.Value)))
						value.Value = string.Empty;
					break;
				case FieldInitializeOption.Validate:
					// Runs the single-argument Validate and discards the rules it returns.
					this.Validate(value);
					break;
			}
			// Cleared after the field step, for either option.
			if (settings.ClearBusinessRules)
				(value as IBusinessRulesProvider)?.BusinessRules.Clear();
		}

		#endregion
		#region Protected Members

		protected override IResourceFactory ResourceFactory
		{
			get { return this.EntityFacadeManager.ResourceFactory; }
		}

		protected override void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
		{
			var target = destination as IClaim;
			var item = source as IClaim;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// With AutomaticPrimaryKeys set, the target takes the source's id as it is, a null one
			// included.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.ClaimId = item.ClaimId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.ClaimType = item.ClaimType;
				target.Value = item.Value;
			}
			// The row context is copied even when neither flag is set.
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ClaimManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public ClaimManager(IEntityFacadeManager entityFacadeManager)
			: base("Claim")
		{
			// The facade isn't checked here; it is first read when ResourceFactory is.
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
