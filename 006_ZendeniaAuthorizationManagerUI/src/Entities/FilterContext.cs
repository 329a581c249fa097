using System;
using System.Linq;
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Serialization;
using Zendenia.AuthorizationManager;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Net.Services.V1;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>FilterContext object representation.</summary>
	public sealed class FilterContext : Core.BusinessBase, Data.IFilterContext, Zendenia.Data.IDataRowContextProvider
	{
		#region Constructors

		/// <summary>Initializes a new instance of the <see cref="FilterContext" /> class.</summary>
		public FilterContext()
		{
		}
		/// <summary>Initializes a new instance of the <see cref="FilterContext" /> class.</summary>
		/// <param name="dataRowState">State of the data row.</param>
		public FilterContext(DataRowState? dataRowState)
			: base(dataRowState)
		{
		}

		#endregion

		#region Public properties

		/// <summary>
		/// The explicit IFilterContext members read and write these fields directly, bypassing
		/// validation and change tracking in the public setters.
		/// </summary>
		private long? _AuthorizationScopeId = null;
		/// <summary>Gets or sets the value of the 'AuthorizationScopeId' field.</summary>
		public long? AuthorizationScopeId
		{
			get
			{
				// The getter wraps the field in event data and returns its value, so it reports
				// the stored field unchanged.
				var ea = new PropertyEventData<long?>(this._AuthorizationScopeId);
				return ea.Value;
			}
			set
			{
				// The value is normalized before the change event is built, so the event and the
				// stored field see the validated value.
				value = ValidationManager.GetValidInt64(value, null, null);
				var ea = new PropertyChangeEventData<long?>(value, this._AuthorizationScopeId);
				// A cancelled change leaves the field and the object state untouched.
				if (ea.Cancel == false)
				{
					// The field is written by name through the manager, which also raises
					// PropertyChanged and updates the object state.
					this.LoadInstanceField("AuthorizationScopeId", ea.Value, true, true, true);
				}
			}
		}

		private int? _FilterContextId = null;
		/// <summary>Gets or sets the value of the 'FilterContextId' field.</summary>
		public int? FilterContextId
		{
			get
			{
				var ea = new PropertyEventData<int?>(this._FilterContextId);
				return ea.Value;
			}
			// The setter is internal, so code outside this assembly cannot assign the identifier
			// directly.
			internal set
			{
				value = ValidationManager.GetValidInt32(value, null, null);
				var ea = new PropertyChangeEventData<int?>(value, this._FilterContextId);
				if (ea.Cancel == false)
				{
					this.LoadInstanceField("FilterContextId", ea.Value, true, true, true);
				}
			}
		}

		/// <summary>Gets a value that identifies the data row that is bound to the current object.</summary>
		protected override string DataRowStorageKey
		{
			get
			{
				// The key is computed by the manager from the current object, so it can change as
				// the identifying fields change.
				return SystemContextConfig.Current.EntityFacade.FilterContextManager.GetKey(this);
			}
		}

		/// <summary>Loads the specified property value without adding the field to the list of modified fields.</summary>
		/// <param name="fieldId">Field identifier whose value to load.</param>
		/// <param name="value">Value to load.</param>
		/// <param name="cascade">Specifies if the raisePropertyChanged and updateState should be applied to child objects.</param>
		/// <param name="raisePropertyChanged">Specifies if the 'PropertyChanged' event should be raised or not.</param>
		/// <param name="updateState">Specifies if the state of the object should be updated or not.</param>
		public void LoadInstanceField(FilterContextField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.FilterContextManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}
		/// <summary>Loads the specified property value without adding the field to the list of modified fields.</summary>
		/// <param name="fieldName">Field name whose value to load.</param>
		/// <param name="value">Value to load.</param>
		/// <param name="cascade">Specifies if the raisePropertyChanged and updateState should be applied to child objects.</param>
		/// <param name="raisePropertyChanged">Specifies if the 'PropertyChanged' event should be raised or not.</param>
		/// <param name="updateState">Specifies if the state of the object should be updated or not.</param>
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.FilterContextManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}

		#endregion

		#region Public methods

		/// <summary>Gets a FilterContext object from the specified data item.</summary>
		/// <param name="dataItem">Data item used to load the field values into the current object.</param>
		/// <returns>A new FilterContext object that represents the content of the data item.</returns>
		public static FilterContext GetItem(Net.Services.V1.FilterContext dataItem)
		{
			if (dataItem == null)
				return null;
			var item = new FilterContext();
			// Import uses a full copy with the data row context turned off, so the new object is
			// not bound to a stored data row.
			item.Import(dataItem, CopySettings.FullCopyAll(DataRowContextOption.None, null));
			return item;
		}
		/// <summary>Deserializes the specified object into a FilterContext object.</summary>
		/// <param name="value">Object to deserialize.</param>
		public static FilterContext Deserialize(string value)
		{
			Net.Services.V1.FilterContext dataItem;
			// A deserialization failure is treated the same as missing data.
			try
			{
				dataItem = Zendenia.Serialization.SerializerManager.Current.Deserialize<Net.Services.V1.FilterContext>(value);
			}
			catch
			{
				dataItem = null;
			}
			// Bad or empty input falls back to an empty service object, so this method never
			// returns null.
			if (dataItem == null)
				dataItem = new Net.Services.V1.FilterContext();
			var item = GetItem(dataItem);
			// Changes are accepted so the freshly loaded object starts out unmodified rather than
			// with every imported field marked as changed.
			item.AcceptChanges();
			return item;
		}
		/// <summary>Serializes the current FilterContext item.</summary>
		public string Serialize()
		{
			return Serialize(this);
		}
		/// <summary>Serializes the specified FilterContext item.</summary>
		/// <param name="item">The item to serialize.</param>
		public static string Serialize(FilterContext item)
		{
			var dataItem = new Net.Services.V1.FilterContext();
			// Serialization goes through the service-layer type with a full copy, mirroring how
			// Deserialize loads it.
			dataItem.Import(item, CopySettings.FullCopyAll(DataRowContextOption.None, null));
			return Zendenia.Serialization.SerializerManager.Current.SerializeObject(dataItem);
		}
		/// <summary>Accepts all changes made to the FilterContext item and sets the new state value.</summary>
		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.FilterContextManager.AcceptChanges(this);
		}
		/// <summary>Creates a new FilterContext that is a copy of the current instance.</summary>
		/// <returns>A new FilterContext that is a copy of this instance.</returns>
		public FilterContext Copy()
		{
			return Copy(null);
		}
		/// <summary>Creates a new FilterContext that is a copy of the current instance.</summary>
		/// <param name="settings">Settings for copying FilterContext objects.</param>
		/// <returns>A new FilterContext that is a copy of this instance.</returns>
		public FilterContext Copy(CopySettings settings)
		{
			var item = SystemContextConfig.Current.EntityFacade.FilterContextManager.Copy(this, settings);
			return item;
		}
		/// <summary>Loads all the property values for the current object from the specified item.</summary>
		/// <param name="item">Item whose property values will be copied to the current item.</param>
		public void Import(Data.IFilterContext item)
		{
			// A null settings value is passed on to the manager, which decides the default copy
			// behaviour.
			Import(item, null);
		}
		/// <summary>Loads all the property values for the current object from the specified item.</summary>
		/// <param name="item">Item whose property values will be copied to the current item.</param>
		/// <param name="settings">Copy settings.</param>
		public void Import(Data.IFilterContext item, CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.FilterContextManager.Import(this, item, settings);
		}
		/// <summary>Checks if all FilterContext item property values are valid.</summary>
		/// <returns>A collection of broken rules.</returns>
		public BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.FilterContextManager.Validate(this);
		}
		/// <summary>Checks if all FilterContext item property values are valid.</summary>
		/// <param name="settings">Validation settings.</param>
		/// <returns>A collection of broken rules.</returns>
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.FilterContextManager.Validate(this, settings);
		}
		/// <summary>Loads the item properties with default values.</summary>
		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.FilterContextManager.Initialize(this);
		}
		/// <summary>Loads the item properties with default values.</summary>
		/// <param name="settings">Initialize settings.</param>
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.FilterContextManager.Initialize(this, settings);
		}

		#endregion

		#region IFilterContext implementation

		/// <summary>
		/// These explicit members give the copy and import machinery raw field access without
		/// validation, events or state changes.
		/// </summary>
		long? Data.IFilterContext.AuthorizationScopeId { get { return this._AuthorizationScopeId; } set { this._AuthorizationScopeId = value; } }
		int? Data.IFilterContext.FilterContextId { get { return this._FilterContextId; } set { this._FilterContextId = value; } }

		#endregion
	}
}
