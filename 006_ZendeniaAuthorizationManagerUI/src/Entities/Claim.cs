namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Defines the Claim entity.
	/// </summary>
	public sealed class Claim : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBase, Zendenia.AuthorizationManager.Data.IClaim, Zendenia.Data.IDataRowContextProvider
	{
		#region Properties

		/// <summary>
		/// Gets the claim's id value.
		/// </summary>
		public long? ClaimId
		{
			get
			{
				// The getter always returns the stored field; the event-data wrapper adds no
				// transformation in the shown code.
				Zendenia.Business.PropertyEventData<long?> args = new Business.PropertyEventData<long?>(this._ClaimId);
				return args.Value;
			}
			internal set
			{
				// The value is normalized before the change is recorded, so the cancel check and
				// the stored value both see the validated form, not the raw input.
				value = Zendenia.Business.ValidationManager.GetValidInt64(value, null, null);
				var args = new Zendenia.Business.PropertyChangeEventData<long?>(value, this._ClaimId);
				// Assignment goes through LoadInstanceField with cascade, property-changed and
				// state update all on. A plain property set therefore marks the row modified and
				// notifies bindings.
				if (args.Cancel == false)
					this.LoadInstanceField("ClaimId", args.Value, true, true, true);
			}
		}
		/// <summary>
		/// Gets or sets the claim's type value.
		/// </summary>
		public string ClaimType
		{
			get
			{
				Zendenia.Business.PropertyEventData<string> args = new Business.PropertyEventData<string>(this._ClaimType);
				return args.Value;
			}
			set
			{
				// ClaimType and Value pass false here where ResourceOption.Name passes true, so
				// the two string rules differ; keep the flag when copying this pattern.
				value = Zendenia.Business.ValidationManager.GetValidString(value, false, null);
				var args = new Zendenia.Business.PropertyChangeEventData<string>(value, this._ClaimType);
				if (args.Cancel == false)
					this.LoadInstanceField("ClaimType", args.Value, true, true, true);
			}
		}
		/// <summary>
		/// Gets or sets the claim's value value.
		/// </summary>
		public string Value
		{
			get
			{
				Zendenia.Business.PropertyEventData<string> args = new Business.PropertyEventData<string>(this._Value);
				return args.Value;
			}
			set
			{
				value = Zendenia.Business.ValidationManager.GetValidString(value, false, null);
				var args = new Zendenia.Business.PropertyChangeEventData<string>(value, this._Value);
				if (args.Cancel == false)
					this.LoadInstanceField("Value", args.Value, true, true, true);
			}
		}
		/// <summary>
		/// Gets a unique identifier for the current entity.
		/// </summary>
		protected override string DataRowStorageKey
		{
			get
			{
				// The key is recomputed from the current values on every read. Changing a key
				// field therefore changes the storage key of an existing row.
				return SystemContextConfig.Current.EntityFacade.ClaimManager.GetKey(this);
			}
		}

		#region IClaim

		long? Data.IClaim.ClaimId
		{
			// The explicit interface members read and write the backing fields directly. They skip
			// validation, change events and row-state updates, which lets the managers load data
			// without marking the entity dirty.
			get { return this._ClaimId; }
			set { this._ClaimId = value; }
		}
		string Data.IClaim.ClaimType
		{
			get { return this._ClaimType; }
			set { this._ClaimType = value; }
		}
		string Data.IClaim.Value
		{
			get { return this._Value; }
			set { this._Value = value; }
		}

		#endregion IClaim

		#endregion Properties
		#region Fields

		/// <summary>
		/// ClaimId starts null until the data store assigns one. The setter is internal, so only
		/// this assembly can set the id.
		/// </summary>
		private long? _ClaimId = null;
		/// <summary>
		/// The strings start empty rather than null, so a new claim reads "" for both until they
		/// are set.
		/// </summary>
		private string _ClaimType = string.Empty;
		private string _Value = string.Empty;

		#endregion Fields
		#region Constructors

		public Claim() : base()
		{
		}
		/// <param name="dataRowState">The state of the entity.</param>
		public Claim(Zendenia.Data.DataRowState? dataRowState) : base(dataRowState)
		{
		}

		#endregion Constructors
		#region Public Methods

		/// <summary>
		/// Loads an instance field.
		/// </summary>
		/// <param name="fieldId">The requested claim field id.</param>
		/// <param name="value">The value to be assigned to the property.</param>
		/// <param name="cascade">Determines whether to load child items or not.</param>
		/// <param name="raisePropertyChanged">Determines whether to raise the property changed event.</param>
		public void LoadInstanceField(Data.Fields.ClaimField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			// Both overloads defer to the manager, which maps the field id or name to the backing
			// field. The string form is what the property setters use.
			SystemContextConfig.Current.EntityFacade.ClaimManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Loads an instance field.
		/// </summary>
		/// <param name="fieldName">The requested claim field name.</param>
		/// <param name="value">The value to be assigned to the property.</param>
		/// <param name="cascade">Determines whether to load child items or not.</param>
		/// <param name="raisePropertyChanged">Determines whether to raise the property changed event.</param>
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>
		/// Accepts all changes made to the claim.
		/// </summary>
		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.AcceptChanges(this);
		}
		/// <summary>
		/// Creates a new object that is a copy of the claim.
		/// </summary>
		public Claim Copy()
		{
			return this.Copy(null);
		}
		/// <summary>
		/// Creates a new object that is a copy of the claim.
		/// </summary>
		public Claim Copy(Zendenia.Data.CopySettings settings)
		{
			var item = SystemContextConfig.Current.EntityFacade.ClaimManager.Copy(this, settings);
			return item;
		}
		/// <summary>
		/// Copies values of the source item.
		/// </summary>
		/// <param name="item">The source item.</param>
		public void Import(Data.IClaim item)
		{
			// Passing null settings keeps the manager's default copy rules.
			this.Import(item, null);
		}
		/// <summary>
		/// Copies values of the source item.
		/// </summary>
		/// <param name="item">The source item.</param>
		public void Import(Data.IClaim item, Zendenia.Data.CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.Import(this, item, settings);
		}
		/// <summary>
		/// Validates the claim's values.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.ClaimManager.Validate(this);
		}
		/// <summary>
		/// Validates the claim's values.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.ClaimManager.Validate(this, settings);
		}
		/// <summary>
		/// Initializes all properties with the default values.
		/// </summary>
		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.Initialize(this);
		}
		/// <summary>
		/// Initializes all properties with the default values.
		/// </summary>
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ClaimManager.Initialize(this, settings);
		}

		#endregion Public Methods
	}
}
