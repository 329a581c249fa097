/*
 * Holds an action option entity with a single Name value and hands every operation (field loading,
 * key lookup, copy, import, validation, initialization, change acceptance) to the
 * ActionOptionManager reached through SystemContextConfig.Current.EntityFacade. The class keeps
 * only the backing field. Writes made through Name go through that manager, while the explicit
 * IActionOption implementation reads and writes the field directly.
 */
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Security;
using System;
using Zendenia.AuthorizationManager;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed class ActionOption : Core.BusinessBase, IActionOption
	{
		public string Name
		{
			get
			{
				var propertyArgs = new PropertyEventData<String>(this._Name);
				return propertyArgs.Value;
			}
			// The setter is internal, so code outside this assembly can change the name only
			// through IActionOption, which bypasses both ValidationManager and the manager.
			internal set
			{
				// The value is never assigned to _Name here; it is stored only inside the
				// manager's LoadInstanceField, called with cascade, property-changed and
				// state-update flags all true.
				value = ValidationManager.GetValidString(value, true);
				var propertyArgs = new PropertyChangeEventData<String>(value, this._Name);
				if (!propertyArgs.Cancel)
				{
					LoadInstanceField("Name", propertyArgs.Value, true, true, true);
				}
			}
		}

		/// <summary>
		/// The key is asked of the manager on every read and is not cached on the instance.
		/// </summary>
		protected override string DataRowStorageKey
		{
			get
			{
				return SystemContextConfig.Current.EntityFacade.ActionOptionManager.GetKey(this);
			}
		}
		
		#region Methods

		public void LoadInstanceField(ActionOptionField fieldId, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.LoadInstanceField(this, fieldId, value, cascade, raisePropertyChanged, updateState);
		}
		public void LoadInstanceField(string fieldName, object value, bool cascade, bool raisePropertyChanged, bool updateState)
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.LoadInstanceField(this, fieldName, value, cascade, raisePropertyChanged, updateState);
		}
		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.AcceptChanges(this);
		}
		public ActionOption Copy()
		{
			// The parameterless Copy and Import both forward null settings to their overloads.
			return Copy(null);
		}
	    public ActionOption Copy(CopySettings settings)
		{
			var result = SystemContextConfig.Current.EntityFacade.ActionOptionManager.Copy(this, settings);
			return result;
		}
		public void Import(IActionOption item)
		{
			Import(item, null);
		}
		public void Import(IActionOption item, CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.Import(this, item, settings);
		}	
		public BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.ActionOptionManager.Validate(this);
		}
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.ActionOptionManager.Validate(this, settings);
		}
		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.Initialize(this);
		}
		public void Initialize(InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.Initialize(this, settings);	
		}
		#endregion
		
		#region IActionOption Members

		/// <summary>
		/// Assigning the field directly means no validation runs and LoadInstanceField is never
		/// called for such writes.
		/// </summary>
		string IActionOption.Name { get { return this._Name; } set { this._Name = value; } }
		#endregion
		
		#region Private Fields
		/// <summary>
		/// Starts null, while the string fields of AuthorizationContext start as String.Empty.
		/// </summary>
		private string _Name = null;
		#endregion

		#region Constructors

		public ActionOption()
		{
		}
		/// <summary>
		/// Hands the optional row state to Core.BusinessBase; the parameterless constructor passes
		/// none.
		/// </summary>
		public ActionOption(DataRowState? dataRowState)
			: base(dataRowState)
		{
		}
		#endregion
	}
}
