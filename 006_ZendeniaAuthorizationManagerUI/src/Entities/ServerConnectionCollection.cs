/*
 * Collection of ServerConnection items that only forwards work: accepting, copying, importing,
 * validating and initializing each go to the ServerConnectionManager reached through
 * SystemContextConfig.Current.EntityFacade, fetched anew on every call so it follows whatever
 * context is current.
 */
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.UI.Entities.Core;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed partial class ServerConnectionCollection : BusinessBaseCollection<ServerConnection>
	{
		#region Methods

		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.ServerConnectionManager.AcceptChanges(this);
		}

		public ServerConnectionCollection Copy()
		{
			// Forwards null settings, making this the same manager call as Copy(settings) with no
			// settings.
			return this.Copy(null);
		}

		public ServerConnectionCollection Copy(CopySettings settings)
		{
			var retVal = SystemContextConfig.Current.EntityFacade.ServerConnectionManager.Copy(this, settings);
			return retVal;
		}

		public void Import(IEnumerable<IServerConnection> items)
		{
			SystemContextConfig.Current.EntityFacade.ServerConnectionManager.Import(this, items);
		}

		public void Import(IEnumerable<IServerConnection> items, CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ServerConnectionManager.Import(this, items, settings);
		}

		public BrokenRuleCollection Validate()
		{
			// Returns the manager's BrokenRuleCollection as is; the settings-free Import, Validate
			// and Initialize reach separate manager overloads instead of passing null.
			return SystemContextConfig.Current.EntityFacade.ServerConnectionManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.ServerConnectionManager.Validate(this, settings);
		}

		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.ServerConnectionManager.Initialize(this);
		}


		public void Initialize(InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ServerConnectionManager.Initialize(this, settings);
		}

		#endregion
	}
}
