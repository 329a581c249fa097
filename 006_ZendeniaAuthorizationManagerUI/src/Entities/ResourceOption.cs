namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Defines the ResourceOption entity.
	/// </summary>
	public sealed class ResourceOption : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBase, Zendenia.AuthorizationManager.Data.IResourceOption, Zendenia.Data.IDataRowContextProvider
	{
		#region Properties

		/// <summary>
		/// Gets the resource option's name value.
		/// </summary>
		public string Name
		{
			get
			{
				Zendenia.Business.PropertyEventData<string> args = new Business.PropertyEventData<string>(this._Name);
				return args.Value;
			}
			internal set
			{
				// Name passes true to the string validator, unlike Claim's strings, which pass
				// false. Keep the flag when copying this setter.
				value = Zendenia.Business.ValidationManager.GetValidString(value, true, null);
				var args = new Zendenia.Business.PropertyChangeEventData<string>(value, this._Name);
				// Goes through LoadInstanceField with cascade, notification and state update, so a
				// set marks the row changed. The setter is internal, so only this assembly can
				// rename an option.
				if (args.Cancel == false)
					this.LoadInstanceField("Name", args.Value, true, true, true);
			}
		}
		/// <summary>
		/// Gets a unique identifier for the current entity.
		/// </summary>
		protected override string DataRowStorageKey
		{
			get
			{
				// Rebuilt from the current values on each read, so changing Name can change the
				// row's storage key.
				return SystemContextConfig.Current.EntityFacade.ResourceOptionManager.GetKey(this);
			}
		}

		#region IResourceOption

		string Data.IResourceOption.Name
		{
			// Direct field access for the managers. It bypasses the validator, change events and
			// row-state tracking that the public setter applies.
			get { return this._Name; }
			set { this._Name = value; }
		}

		#endregion IResourceOption

		#endregion Properties
		#region Fields

		/// <summary>
		/// Starts null, unlike Claim's strings, which start empty. Code reading Name on a new
		/// option must handle null.
		/// </summary>
		private string _Name = null;

		#endregion Fields
		#region Constructors

		public ResourceOption() : base()
		{
		}
		/// <param name="dataRowState">The state of the entity.</param>
		public ResourceOption(Zendenia.Data.DataRowState? dataRowState) : base(dataRowState)
		{
		}

		#endregion Constructors
		#region Public Methods

		/// <summary>
		/// Loads an instance field.
		/// </summary>
		/// <param name="fieldId">The requested resource option field id.</param>
		/// <param name="value">The value to be assigned to the property.</param>
		/// <param name="cascade">Determines whether to load child items or not.</param>
		/// <param name="raisePropertyChanged">Determines whether to raise the property changed event.</param>
		public void LoadInstanceField(Data.Fields.ResourceOptionField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Loads an instance field.
		/// </summary>
		/// <param name="fieldName">The requested resource option field name.</param>
		/// <param name="value">The value to be assigned to the property.</param>
		/// <param name="cascade">Determines whether to load child items or not.</param>
		/// <param name="raisePropertyChanged">Determines whether to raise the property changed event.</param>
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Accepts all changes made to the resource option.
		/// </summary>
		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.AcceptChanges(this);
		}
		/// <summary>
		/// Creates a new object that is a copy of the resource option.
		/// </summary>
		public ResourceOption Copy()
		{
			return this.Copy(null);
		}
		/// <summary>
		/// Creates a new object that is a copy of the resource option.
		/// </summary>
		public ResourceOption Copy(Zendenia.Data.CopySettings settings)
		{
			var item = SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Copy(this, settings);
			return item;
		}
		/// <summary>
		/// Copies values of the source item.
		/// </summary>
		/// <param name="item">The source item.</param>
		public void Import(Data.IResourceOption item)
		{
			// Null settings selects the manager's default import behaviour.
			this.Import(item, null);
		}
		/// <summary>
		/// Copies values of the source item.
		/// </summary>
		/// <param name="item">The source item.</param>
		public void Import(Data.IResourceOption item, Zendenia.Data.CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Import(this, item, settings);
		}
		/// <summary>
		/// Validates the resource option's values.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Validate(this);
		}
		/// <summary>
		/// Validates the resource option's values.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Validate(this, settings);
		}
		/// <summary>
		/// Initializes all properties with the default values.
		/// </summary>
		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Initialize(this);
		}
		/// <summary>
		/// Initializes all properties with the default values.
		/// </summary>
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Initialize(this, settings);
		}

		#endregion Public Methods
	}
}
