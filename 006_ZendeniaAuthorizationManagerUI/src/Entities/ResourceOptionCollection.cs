/*
 * Collection of ResourceOption items with no logic of its own: accepting, copying, importing,
 * validating and initializing are each handed to the ResourceOptionManager found through
 * SystemContextConfig.Current.EntityFacade, which is looked up again on every call, so a current
 * context must exist before any method runs.
 */
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.UI.Entities.Core;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed partial class ResourceOptionCollection : BusinessBaseCollection<ResourceOption>
	{
		#region Methods

		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.AcceptChanges(this);
		}

		public ResourceOptionCollection Copy()
		{
			// Passes null settings, so both Copy overloads end in the same manager call.
			return this.Copy(null);
		}

		public ResourceOptionCollection Copy(CopySettings settings)
		{
			var retVal = SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Copy(this, settings);
			return retVal;
		}

		public void Import(IEnumerable<IResourceOption> items)
		{
			// Unlike Copy, the settings-free Import, Validate and Initialize call the manager's
			// own settings-free overloads rather than passing null.
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Import(this, items);
		}

		public void Import(IEnumerable<IResourceOption> items, CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Import(this, items, settings);
		}

		public BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Validate(this, settings);
		}

		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Initialize(this);
		}


		public void Initialize(InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ResourceOptionManager.Initialize(this, settings);
		}

		#endregion
	}
}
