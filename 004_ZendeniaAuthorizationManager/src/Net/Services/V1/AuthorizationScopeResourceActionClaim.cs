using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents a claim of a resource action as the web service sends and receives it.
	/// </summary>
	public class AuthorizationScopeResourceActionClaim : ServiceDataRowBase, IAuthorizationScopeResourceActionClaim
	{
		#region Properties

		/// <summary>Gets or sets the claim identifier.</summary>
		public long? AuthorizationScopeResourceActionClaimId { get; set; }
		/// <summary>Gets or sets the identifier of the resource action.</summary>
		public long AuthorizationScopeResourceActionId { get; set; }
		/// <summary>Gets or sets the claim type.</summary>
		public string ClaimType { get; set; }
		/// <summary>Gets or sets the operator the claim value is compared with.</summary>
		public ComparisonOperator ComparisonOperator { get; set; }
		/// <summary>Gets or sets a value indicating whether the claim is enabled.</summary>
		public bool IsEnabled { get; set; }
		/// <summary>Gets or sets the claim value.</summary>
		public string Value { get; set; }
		/// <summary>Gets or sets the related resource action.</summary>
		public AuthorizationScopeResourceAction AuthorizationScopeResourceAction { get; set; }

		/// <summary>Gets a value that indicates whether the claim has unsaved changes.</summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.DataRowStateIsDirty(this); }
		}

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the AuthorizationScopeResourceActionClaim class.</summary>
		public AuthorizationScopeResourceActionClaim()
		{
		}
		/// <summary>Initializes a new instance of the AuthorizationScopeResourceActionClaim class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public AuthorizationScopeResourceActionClaim(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.AuthorizationScopeResourceActionClaimManager.Initialize(this);
		}

		#endregion
		#region IAuthorizationScopeResourceActionClaim

		IAuthorizationScopeResourceAction IAuthorizationScopeResourceActionClaim.AuthorizationScopeResourceAction { get { return this.AuthorizationScopeResourceAction; } set { this.AuthorizationScopeResourceAction = value as AuthorizationScopeResourceAction; } }

		#endregion
	}
}
