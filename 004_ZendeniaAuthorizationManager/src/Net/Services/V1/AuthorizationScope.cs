using System.Collections.Generic;
using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents an authorization scope as the web service sends and receives it, with its exports,
	/// resource actions, resource items and users.
	/// </summary>
	public class AuthorizationScope : ServiceDataRowBase, IAuthorizationScope
	{
		#region Properties

		/// <summary>Gets or sets the authorization scope identifier.</summary>
		public long? AuthorizationScopeId { get; set; }
		/// <summary>Gets or sets the access level of resource actions that no rule names.</summary>
		public AuthorizationScopeAccessLevel DefaultResourceActionAccessLevel { get; set; }
		/// <summary>Gets or sets the access level of resource items that no rule names.</summary>
		public AuthorizationScopeAccessLevel DefaultResourceItemAccessLevel { get; set; }
		/// <summary>Gets or sets the user context a new user starts with.</summary>
		public string DefaultUserContext { get; set; }
		/// <summary>Gets or sets a value indicating whether the scope is enabled.</summary>
		public bool IsEnabled { get; set; }
		/// <summary>Gets or sets the policy for users that the scope does not hold.</summary>
		public MissingUserPolicy MissingUserPolicyId { get; set; }
		/// <summary>Gets or sets the scope name.</summary>
		public string Name { get; set; }
		/// <summary>Gets or sets a value indicating whether only active users are authorized.</summary>
		public bool RequireActiveUser { get; set; }
		/// <summary>Gets or sets the policy of resource item actions.</summary>
		public ResourceItemActionPolicy ResourceItemPolicyId { get; set; }
		/// <summary>Gets or sets the server connection identifier.</summary>
		public int? ServerConnectionId { get; set; }
		/// <summary>Gets or sets the related exports.</summary>
		public AuthorizationScopeExportCollection AuthorizationScopeExports { get; set; }
		/// <summary>Gets or sets the related resource actions.</summary>
		public AuthorizationScopeResourceActionCollection AuthorizationScopeResourceActions { get; set; }
		/// <summary>Gets or sets the related resource items.</summary>
		public AuthorizationScopeResourceItemCollection AuthorizationScopeResourceItems { get; set; }
		/// <summary>Gets or sets the related users.</summary>
		public AuthorizationScopeUserCollection AuthorizationScopeUsers { get; set; }

		/// <summary>
		/// Gets a value that indicates whether the scope or one of its children has unsaved changes.
		/// </summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeManager.DataRowStateIsDirty(this); }
		}

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the AuthorizationScope class.</summary>
		public AuthorizationScope()
		{
		}
		/// <summary>Initializes a new instance of the AuthorizationScope class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public AuthorizationScope(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.AuthorizationScopeManager.Initialize(this);
		}

		#endregion
		#region Methods

		/// <summary>Imports the properties of another scope into this one.</summary>
		/// <param name="item">The scope to import.</param>
		/// <param name="settings">Settings used when importing.</param>
		public void Import(IAuthorizationScope item, CopySettings settings)
		{
			SystemContext.Current.EntityFacade.AuthorizationScopeManager.Import(this, item, settings);
		}

		#endregion
		#region IAuthorizationScope

		IEnumerable<IAuthorizationScopeExport> IAuthorizationScope.AuthorizationScopeExports { get { return this.AuthorizationScopeExports; } }
		IEnumerable<IAuthorizationScopeResourceAction> IAuthorizationScope.AuthorizationScopeResourceActions { get { return this.AuthorizationScopeResourceActions; } }
		IEnumerable<IAuthorizationScopeResourceItem> IAuthorizationScope.AuthorizationScopeResourceItems { get { return this.AuthorizationScopeResourceItems; } }
		IEnumerable<IAuthorizationScopeUser> IAuthorizationScope.AuthorizationScopeUsers { get { return this.AuthorizationScopeUsers; } }
		void IAuthorizationScope.SetAuthorizationScopeExports(IDataRowProvider<IAuthorizationScopeExport> items) { this.AuthorizationScopeExports = items as AuthorizationScopeExportCollection; }
		void IAuthorizationScope.SetAuthorizationScopeResourceActions(IDataRowProvider<IAuthorizationScopeResourceAction> items) { this.AuthorizationScopeResourceActions = items as AuthorizationScopeResourceActionCollection; }
		void IAuthorizationScope.SetAuthorizationScopeResourceItems(IDataRowProvider<IAuthorizationScopeResourceItem> items) { this.AuthorizationScopeResourceItems = items as AuthorizationScopeResourceItemCollection; }
		void IAuthorizationScope.SetAuthorizationScopeUsers(IDataRowProvider<IAuthorizationScopeUser> items) { this.AuthorizationScopeUsers = items as AuthorizationScopeUserCollection; }

		#endregion
	}
}
