using System.Collections.Generic;
using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents the access to one item of a resource, with its claims, as the web service sends and
	/// receives it.
	/// </summary>
	public class AuthorizationScopeResourceItem : ServiceDataRowBase, IAuthorizationScopeResourceItem
	{
		#region Properties

		/// <summary>Gets or sets the access level.</summary>
		public ResourceAccessLevel AccessLevel { get; set; }
		/// <summary>Gets or sets the actions.</summary>
		public string Actions { get; set; }
		/// <summary>Gets or sets the identifier of the scope.</summary>
		public long AuthorizationScopeId { get; set; }
		/// <summary>Gets or sets the resource item identifier.</summary>
		public long? AuthorizationScopeResourceItemId { get; set; }
		/// <summary>Gets or sets a value indicating whether the rule is enabled.</summary>
		public bool IsEnabled { get; set; }
		/// <summary>Gets or sets the resource.</summary>
		public string Resource { get; set; }
		/// <summary>Gets or sets the identifier of the item within the resource.</summary>
		public string ResourceItemId { get; set; }
		/// <summary>Gets or sets the sub-actions.</summary>
		public string SubActions { get; set; }
		/// <summary>Gets or sets the related scope.</summary>
		public AuthorizationScope AuthorizationScope { get; set; }
		/// <summary>Gets or sets the related claims.</summary>
		public AuthorizationScopeResourceItemClaimCollection AuthorizationScopeResourceItemClaims { get; set; }

		/// <summary>Gets a value that indicates whether the rule or one of its claims has unsaved changes.</summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.DataRowStateIsDirty(this); }
		}

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the AuthorizationScopeResourceItem class.</summary>
		public AuthorizationScopeResourceItem()
		{
		}
		/// <summary>Initializes a new instance of the AuthorizationScopeResourceItem class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public AuthorizationScopeResourceItem(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.Initialize(this);
		}

		#endregion
		#region IAuthorizationScopeResourceItem

		IAuthorizationScope IAuthorizationScopeResourceItem.AuthorizationScope { get { return this.AuthorizationScope; } set { this.AuthorizationScope = value as AuthorizationScope; } }
		IEnumerable<IAuthorizationScopeResourceItemClaim> IAuthorizationScopeResourceItem.AuthorizationScopeResourceItemClaims { get { return this.AuthorizationScopeResourceItemClaims; } }
		void IAuthorizationScopeResourceItem.SetAuthorizationScopeResourceItemClaims(IDataRowProvider<IAuthorizationScopeResourceItemClaim> items) { this.AuthorizationScopeResourceItemClaims = items as AuthorizationScopeResourceItemClaimCollection; }

		#endregion
	}
}
