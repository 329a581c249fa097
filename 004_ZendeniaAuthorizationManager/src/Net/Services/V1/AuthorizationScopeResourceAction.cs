using System.Collections.Generic;
using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents the access to actions of resources, with its claims, as the web service sends and
	/// receives it.
	/// </summary>
	public class AuthorizationScopeResourceAction : ServiceDataRowBase, IAuthorizationScopeResourceAction
	{
		#region Properties

		/// <summary>Gets or sets the access level.</summary>
		public ResourceAccessLevel AccessLevel { get; set; }
		/// <summary>Gets or sets the actions.</summary>
		public string Actions { get; set; }
		/// <summary>Gets or sets the identifier of the scope.</summary>
		public long AuthorizationScopeId { get; set; }
		/// <summary>Gets or sets the resource action identifier.</summary>
		public long? AuthorizationScopeResourceActionId { get; set; }
		/// <summary>Gets or sets a value indicating whether the rule is enabled.</summary>
		public bool IsEnabled { get; set; }
		/// <summary>Gets or sets the resources.</summary>
		public string Resources { get; set; }
		/// <summary>Gets or sets the sub-actions.</summary>
		public string SubActions { get; set; }
		/// <summary>Gets or sets a value indicating whether the rule applies to resource items too.</summary>
		public bool ValidForResourceActionItems { get; set; }
		/// <summary>Gets or sets the related scope.</summary>
		public AuthorizationScope AuthorizationScope { get; set; }
		/// <summary>Gets or sets the related claims.</summary>
		public AuthorizationScopeResourceActionClaimCollection AuthorizationScopeResourceActionClaims { get; set; }

		/// <summary>Gets a value that indicates whether the rule or one of its claims has unsaved changes.</summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.DataRowStateIsDirty(this); }
		}

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the AuthorizationScopeResourceAction class.</summary>
		public AuthorizationScopeResourceAction()
		{
		}
		/// <summary>Initializes a new instance of the AuthorizationScopeResourceAction class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public AuthorizationScopeResourceAction(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionManager.Initialize(this);
		}

		#endregion
		#region IAuthorizationScopeResourceAction

		IAuthorizationScope IAuthorizationScopeResourceAction.AuthorizationScope { get { return this.AuthorizationScope; } set { this.AuthorizationScope = value as AuthorizationScope; } }
		IEnumerable<IAuthorizationScopeResourceActionClaim> IAuthorizationScopeResourceAction.AuthorizationScopeResourceActionClaims { get { return this.AuthorizationScopeResourceActionClaims; } }
		void IAuthorizationScopeResourceAction.SetAuthorizationScopeResourceActionClaims(IDataRowProvider<IAuthorizationScopeResourceActionClaim> items) { this.AuthorizationScopeResourceActionClaims = items as AuthorizationScopeResourceActionClaimCollection; }

		#endregion
	}
}
