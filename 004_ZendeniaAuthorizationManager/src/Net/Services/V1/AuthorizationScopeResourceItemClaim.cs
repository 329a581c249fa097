using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents a claim of a resource item as the web service sends and receives it.
	/// </summary>
	public class AuthorizationScopeResourceItemClaim : ServiceDataRowBase, IAuthorizationScopeResourceItemClaim
	{
		#region Properties

		/// <summary>Gets or sets the claim identifier.</summary>
		public long? AuthorizationScopeResourceItemClaimId { get; set; }
		/// <summary>Gets or sets the identifier of the resource item.</summary>
		public long AuthorizationScopeResourceItemId { get; set; }
		/// <summary>Gets or sets the claim type.</summary>
		public string ClaimType { get; set; }
		/// <summary>Gets or sets the operator the claim value is compared with.</summary>
		public ComparisonOperator ComparisonOperator { get; set; }
		/// <summary>Gets or sets a value indicating whether the claim is enabled.</summary>
		public bool IsEnabled { get; set; }
		/// <summary>Gets or sets the claim value.</summary>
		public string Value { get; set; }
		/// <summary>Gets or sets the related resource action.</summary>
		public AuthorizationScopeResourceItem AuthorizationScopeResourceItem { get; set; }

		/// <summary>Gets a value that indicates whether the claim has unsaved changes.</summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.DataRowStateIsDirty(this); }
		}

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the AuthorizationScopeResourceItemClaim class.</summary>
		public AuthorizationScopeResourceItemClaim()
		{
		}
		/// <summary>Initializes a new instance of the AuthorizationScopeResourceItemClaim class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public AuthorizationScopeResourceItemClaim(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemClaimManager.Initialize(this);
		}

		#endregion
		#region IAuthorizationScopeResourceItemClaim

		IAuthorizationScopeResourceItem IAuthorizationScopeResourceItemClaim.AuthorizationScopeResourceItem { get { return this.AuthorizationScopeResourceItem; } set { this.AuthorizationScopeResourceItem = value as AuthorizationScopeResourceItem; } }

		#endregion
	}
}
