/*
 * Maps authorization-context fields between loose values and the typed entity for the shared
 * entity-manager base. GetKey gives saved rows their id and new rows a generated key.
 * LoadInstanceField routes a field name to one property, normalizes the value through
 * ValidationManager and raises a change notice. Initialize resets or validates, and ImportItem
 * copies the field groups the copy options select and then the row context. No related entity is
 * followed, so nothing here calls another manager.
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
	/// Manages authorization contexts: keys, field loading, copying, importing and merging,
	/// validation, initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class AuthorizationContextManager<TEntity, TList> : EntityManagerBase<IAuthorizationContext, TEntity, TList, AuthorizationContextField>
		where TEntity : IAuthorizationContext
		where TList : IEnumerable<IAuthorizationContext>
	{
		#region Public Methods

		/// <summary>
		/// A saved row with an id is keyed by that id in invariant text, so 42 gives "42". A new
		/// row, or one without an id, takes GetNewKey, so it has a key before any id exists.
		/// </summary>
		public override string GetKey(IAuthorizationContext item)
		{
			if (item == null)
				return null;
			if (!item.DataRowStateIsNew && item.AuthorizationContextId.HasValue)
				return item.AuthorizationContextId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		public override void LoadInstanceField(IAuthorizationContext item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			// Upper-casing makes the name match case-insensitive, so "claimType" and "CLAIMTYPE"
			// reach the same case. An unknown name matches no case and the call does nothing.
			switch (fieldName.ToUpperInvariant())
			{
				case "ACTION":
					// Each case stores the normalized value first and only then raises the change
					// notice. The notice is sent only when the item implements IOnPropertyChanged,
					// and raisePropertyChanged and updateState pass through untouched.
					item.Action = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationContext.Action), raisePropertyChanged, updateState);
					break;
				case "AUTHORIZATIONCONTEXTID":
					// The id is the one numeric field; it goes through GetValidInt32 and is stored
					// as an int?.
					item.AuthorizationContextId = (int?)ValidationManager.GetValidInt32(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationContext.AuthorizationContextId), raisePropertyChanged, updateState);
					break;
				case "CLAIMTYPE":
					item.ClaimType = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationContext.ClaimType), raisePropertyChanged, updateState);
					break;
				case "CLAIMVALUE":
					item.ClaimValue = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationContext.ClaimValue), raisePropertyChanged, updateState);
					break;
				case "RESOURCE":
					item.Resource = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationContext.Resource), raisePropertyChanged, updateState);
					break;
				case "RESOURCEITEMID":
					item.ResourceItemId = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationContext.ResourceItemId), raisePropertyChanged, updateState);
					break;
				case "SUBACTION":
					item.SubAction = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationContext.SubAction), raisePropertyChanged, updateState);
					break;
				case "USERNAME":
					item.UserName = (string)ValidationManager.GetValidString(value, false, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IAuthorizationContext.UserName), raisePropertyChanged, updateState);
					break;
			}
		}
		/// <summary>
		/// No rule is ever added here, so the result is always empty. With ValidateProperties the
		/// string properties are rewritten in place by GetValidString, so validating can change the
		/// entity.
		/// </summary>
		public override BrokenRuleCollection Validate(IAuthorizationContext value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			// A null settings becomes a default ValidationSettings, so callers may omit it.
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.Action = ValidationManager.GetValidString(value.Action, false, null);
				value.ClaimType = ValidationManager.GetValidString(value.ClaimType, false, null);
				value.ClaimValue = ValidationManager.GetValidString(value.ClaimValue, false, null);
				value.Resource = ValidationManager.GetValidString(value.Resource, false, null);
				value.ResourceItemId = ValidationManager.GetValidString(value.ResourceItemId, false, null);
				value.SubAction = ValidationManager.GetValidString(value.SubAction, false, null);
				value.UserName = ValidationManager.GetValidString(value.UserName, false, null);
			}
			return result;
		}

		#endregion
		#region Internal Methods

		/// <summary>
		/// Reset clears each field that IsIncluded selects for the settings: strings go to
		/// string.Empty and the id to null. Validate runs the single-argument overload instead. Any
		/// other option leaves the fields as they are.
		/// </summary>
		internal override void Initialize(IAuthorizationContext value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationContext.Action)))
						value.Action = string.Empty;
					// The id is matched against AutomaticPrimaryKeys and every other field against
					// ManualNonPrimaryKeys, the same flags ImportItem tests.
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int32, nameof(IAuthorizationContext.AuthorizationContextId)))
						value.AuthorizationContextId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationContext.ClaimType)))
						value.ClaimType = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationContext.ClaimValue)))
						value.ClaimValue = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationContext.Resource)))
						value.Resource = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationContext.ResourceItemId)))
						value.ResourceItemId = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationContext.SubAction)))
						value.SubAction = string.Empty;
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.String, nameof(IAuthorizationContext.UserName)))
						value.UserName = string.Empty;
					break;
				case FieldInitializeOption.Validate:
					this.Validate(value);
					break;
			}
			// Business rules are cleared after the field step whatever option ran, and only when
			// the item implements IBusinessRulesProvider.
			if (settings.ClearBusinessRules)
				(value as IBusinessRulesProvider)?.BusinessRules.Clear();
		}

		#endregion
		#region Protected Members

		/// <summary>
		/// Read from the facade on every access, so a null facade fails here rather than at
		/// construction.
		/// </summary>
		protected override IResourceFactory ResourceFactory
		{
			get { return this.EntityFacadeManager.ResourceFactory; }
		}

		/// <summary>
		/// Both sides must be authorization contexts; otherwise nothing is copied, not even the row
		/// context.
		/// </summary>
		protected override void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
		{
			var target = destination as IAuthorizationContext;
			var item = source as IAuthorizationContext;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// FieldCopyOption is tested as flags. AutomaticPrimaryKeys alone copies only the id,
			// and both flags copy every field. Neither leaves the fields alone while the row
			// context is still set.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.AuthorizationContextId = item.AuthorizationContextId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.Action = item.Action;
				target.ClaimType = item.ClaimType;
				target.ClaimValue = item.ClaimValue;
				target.Resource = item.Resource;
				target.ResourceItemId = item.ResourceItemId;
				target.SubAction = item.SubAction;
				target.UserName = item.UserName;
			}
			// The row context is set last, after the fields, whatever the copy options.
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		/// <summary>
		/// Assigned only by the constructor.
		/// </summary>
		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationContextManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public AuthorizationContextManager(IEntityFacadeManager entityFacadeManager)
			: base("AuthorizationContext")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
