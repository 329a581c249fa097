using System;
using System.Collections.Generic;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers
{
	/// <summary>
	/// Manages resource options, keyed by name: keys, field loading, copying, importing and
	/// merging, validation, initialization and the busy and dirty states.
	/// </summary>
	/// <remarks>
	/// Instances are obtained from an entity facade; related entities are handled by the managers of
	/// its <see cref="GenericEntityFacade"/>.
	/// </remarks>
	public class ResourceOptionManager<TEntity, TList> : EntityManagerBase<IResourceOption, TEntity, TList, ResourceOptionField>
		where TEntity : IResourceOption
		where TList : IEnumerable<IResourceOption>
	{
		#region Public Methods

		/// <summary>
		/// The key of a stored option is its name.
		/// </summary>
		public override string GetKey(IResourceOption item)
		{
			if (item == null)
				return null;
			if (!item.DataRowStateIsNew && !string.IsNullOrEmpty(item.Name))
				return item.Name;
			return this.GetNewKey(item);
		}
		public override void LoadInstanceField(IResourceOption item, string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			if (item == null || fieldName == null)
				return;
			switch (fieldName.ToUpperInvariant())
			{
				case "NAME":
					item.Name = (string)ValidationManager.GetValidString(value, true, null);
					(item as IOnPropertyChanged)?.OnPropertyChanged(nameof(IResourceOption.Name), raisePropertyChanged, updateState);
					break;
			}
		}
		public override BrokenRuleCollection Validate(IResourceOption value, ValidationSettings settings)
		{
			var result = new BrokenRuleCollection();
			if (value == null)
				return result;
			if (settings == null)
				settings = new ValidationSettings();
			if (settings.ValidateProperties)
			{
				value.Name = ValidationManager.GetValidString(value.Name, true, null);
			}
			return result;
		}

		#endregion
		#region Internal Methods

		internal override void Initialize(IResourceOption value, InitializeSettings settings, string parent, string child)
		{
			if (value == null)
				return;
			if (settings == null)
				settings = new InitializeSettings();
			switch (settings.FieldInitializeOption)
			{
				case FieldInitializeOption.Reset:
					if (this.IsIncluded(settings, value, FieldCopyOptions.ManualPrimaryKeys, DataType.String, nameof(IResourceOption.Name)))
						value.Name = null;
					break;
				case FieldInitializeOption.Validate:
					this.Validate(value);
					break;
			}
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
			var target = destination as IResourceOption;
			var item = source as IResourceOption;
			if (target == null || item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			if ((copySettings.FieldCopyOption & FieldCopyOptions.ManualPrimaryKeys) != 0)
			{
				target.Name = item.Name;
			}
			this.SetDataRowContext(target, item, copySettings);
		}

		#endregion
		#region Private Properties

		private IEntityFacadeManager EntityFacadeManager { get; set; }

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ResourceOptionManager class.
		/// </summary>
		/// <param name="entityFacadeManager">The facade that gives the resource factory and the managers of related entities.</param>
		public ResourceOptionManager(IEntityFacadeManager entityFacadeManager)
			: base("ResourceOption")
		{
			this.EntityFacadeManager = entityFacadeManager;
		}

		#endregion
	}
}
