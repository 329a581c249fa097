/*
 * Maps filter-context fields, an Int32 id and an Int64 scope id, between loose values and the
 * typed entity for the shared entity-manager base. The scope id is handled as an ordinary non-key
 * field: it is loaded, reset and copied with the ManualNonPrimaryKeys group. No scope entity is
 * followed through the facade.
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
	/// Manages filter contexts: keys, field loading, copying, importing and merging, validation,
	/// initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class FilterContextManager<TEntity, TList> : EntityManagerBase<IFilterContext, TEntity, TList, FilterContextField>
		where TEntity : IFilterContext
		where TList : IEnumerable<IFilterContext>
	{
		#region Public Methods

		public override string GetKey(IFilterContext item)
		{
			if (item == null)
				return null;
			// A saved row is keyed by its int id in invariant text; a new or id-less row takes
			// GetNewKey.
			if (!item.DataRowStateIsNew && item.FilterContextId.HasValue)
				return item.FilterContextId.Value.ToString(CultureInfo.InvariantCulture);
			return this.GetNewKey(item);
		}
		public override void LoadInstanceField(IFilterContext item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			// Only the two id fields are recognized, case-insensitively; any other name is
			// ignored.
			switch (fieldName.ToUpperInvariant())
			{
				case "AUTHORIZATIONSCOPEID":
					// The scope id goes through GetValidInt64 and is stored as a long?.
					item.AuthorizationScopeId = (long?)ValidationManager.GetValidInt64(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IFilterContext.AuthorizationScopeId), raisePropertyChanged, updateState);
					break;
				case "FILTERCONTEXTID":
					item.FilterContextId = (int?)ValidationManager.GetValidInt32(value, null, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IFilterContext.FilterContextId), raisePropertyChanged, updateState);
					break;
			}
		}
		/// <summary>
		/// There is no text field to normalize, so this returns an empty collection for every
		/// input.
		/// </summary>
		public override BrokenRuleCollection Validate(IFilterContext value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			return result;
		}

		#endregion
		#region Internal Methods

		internal override void Initialize(IFilterContext value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					// The scope id is reset to null under ManualNonPrimaryKeys with
					// DataType.Int64, while the row's own id falls under AutomaticPrimaryKeys.
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualNonPrimaryKeys, DataType.Int64, nameof(IFilterContext.AuthorizationScopeId)))
						value.AuthorizationScopeId = null;
					if (this.IsIncluded(settings, value, FieldCopyOptions.AutomaticPrimaryKeys, DataType.Int32, nameof(IFilterContext.FilterContextId)))
						value.FilterContextId = null;
					break;
				case FieldInitializeOption.Validate:
					// Runs the single-argument Validate and discards its result.
					this.Validate(value);
					break;
			}
			// Runs after the switch, so a Validate pass can still be followed by clearing the
			// rules.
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
			var target = destination as IFilterContext;
			var item = source as IFilterContext;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// Copying keys copies only FilterContextId; the scope id travels with the non-key
			// fields, so ManualNonPrimaryKeys alone copies just AuthorizationScopeId.
			if ((copySettings.FieldCopyOption & FieldCopyOptions.AutomaticPrimaryKeys) != 0)
			{
				target.FilterContextId = item.FilterContextId;
			}
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualNonPrimaryKeys) != 0)
			{
				target.AuthorizationScopeId = item.AuthorizationScopeId;
			}
			// The row context is set whichever flags were given.
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the FilterContextManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public FilterContextManager(IEntityFacadeManager entityFacadeManager)
			: base("FilterContext")
		{
			// Stored without a null check; ResourceFactory is the first to read it.
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
