/*
 * Collection of UserConfiguration entities; every method forwards this collection to the
 * UserConfigurationManager from SystemContextConfig.Current.EntityFacade, the manager the single
 * entity also uses, resolved anew on each call.
 */
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.UI.Entities.Core;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed partial class UserConfigurationCollection : BusinessBaseCollection<UserConfiguration>
	{
		#region Methods

		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.AcceptChanges(this);
		}

		public UserConfigurationCollection Copy()
		{
			// Null settings are passed on, so Copy() and Copy(settings) reach one manager
			// overload.
			return this.Copy(null);
		}

		public UserConfigurationCollection Copy(CopySettings settings)
		{
			var retVal = SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Copy(this, settings);
			return retVal;
		}

		public void Import(IEnumerable<IUserConfiguration> items)
		{
			// Unlike the entity's Import(item), this calls the manager's overload without settings
			// instead of passing null; the settings-free Validate and Initialize do the same.
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Import(this, items);
		}

		public void Import(IEnumerable<IUserConfiguration> items, CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Import(this, items, settings);
		}

		public BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Validate(this, settings);
		}

		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Initialize(this);
		}


		public void Initialize(InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.UserConfigurationManager.Initialize(this, settings);
		}

		#endregion
	}
}
