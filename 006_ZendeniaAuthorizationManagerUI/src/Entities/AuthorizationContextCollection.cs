/*
 * Gives a collection of authorization contexts its accept, copy, import, validate and initialize
 * operations. Each one passes the collection itself to the AuthorizationContextManager, reached
 * through SystemContextConfig.Current.EntityFacade. The collection holds no logic of its own
 * beyond choosing an overload.
 */
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.AuthorizationManager.Data;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed class AuthorizationContextCollection : Core.BusinessBaseCollection<AuthorizationContext>
	{
		//Public Business Functions -> Data Portal Functions

		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.AcceptChanges(this);
		}

		public AuthorizationContextCollection Copy()
		{
			// Passing null settings routes the parameterless call through the settings overload,
			// so both forms share one manager call.
			return Copy(null);
		}

		public AuthorizationContextCollection Copy(CopySettings settings)
		{
			var returnValue = SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Copy(this, settings);
			return returnValue;
		}

		/// <summary>
		/// Both Import overloads hand the items and this collection to the manager; only the second
		/// forwards CopySettings.
		/// </summary>
		public void Import(IEnumerable<IAuthorizationContext> items)
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Import(this, items);
		}

		public void Import(IEnumerable<IAuthorizationContext> items, CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Import(this, items, settings);
		}

		public BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Validate(this);
		}

		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Validate(this, settings);
		}

		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Initialize(this);
		}

		public void Initialize(InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.AuthorizationContextManager.Initialize(this, settings);
		}
	}
}
