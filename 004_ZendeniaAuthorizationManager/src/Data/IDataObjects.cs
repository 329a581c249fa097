using System;
using System.Collections.Generic;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// A named set of authorization rules tied to one server connection: resource actions,
	/// resource items, users and the exports that write the scope to files.
	/// </summary>
	public interface IAuthorizationScope : IDataRowContextProvider
	{
		#region Properties

		long? AuthorizationScopeId { get; set; }
		AuthorizationScopeAccessLevel DefaultResourceActionAccessLevel { get; set; }
		AuthorizationScopeAccessLevel DefaultResourceItemAccessLevel { get; set; }
		string DefaultUserContext { get; set; }
		bool IsEnabled { get; set; }
		MissingUserPolicy MissingUserPolicyId { get; set; }
		string Name { get; set; }
		bool RequireActiveUser { get; set; }
		ResourceItemActionPolicy ResourceItemPolicyId { get; set; }
		int? ServerConnectionId { get; set; }

		IEnumerable<IAuthorizationScopeExport> AuthorizationScopeExports { get; }
		IEnumerable<IAuthorizationScopeResourceAction> AuthorizationScopeResourceActions { get; }
		IEnumerable<IAuthorizationScopeResourceItem> AuthorizationScopeResourceItems { get; }
		IEnumerable<IAuthorizationScopeUser> AuthorizationScopeUsers { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Child lists are set through their row providers, which keep the concrete list type.
		/// </summary>
		void SetAuthorizationScopeExports(IDataRowProvider<IAuthorizationScopeExport> items);
		void SetAuthorizationScopeResourceActions(IDataRowProvider<IAuthorizationScopeResourceAction> items);
		void SetAuthorizationScopeResourceItems(IDataRowProvider<IAuthorizationScopeResourceItem> items);
		void SetAuthorizationScopeUsers(IDataRowProvider<IAuthorizationScopeUser> items);

		#endregion
	}

	/// <summary>
	/// Writes the scope into a file, whole or into one XML node.
	/// </summary>
	public interface IAuthorizationScopeExport : IDataRowContextProvider
	{
		#region Properties

		long? AuthorizationScopeExportId { get; set; }
		long AuthorizationScopeId { get; set; }
		bool CreateMissingFile { get; set; }
		string FilePath { get; set; }
		bool IncludeResourceItems { get; set; }
		bool IncludeUserItems { get; set; }
		bool IsEnabled { get; set; }
		string XmlNode { get; set; }

		IAuthorizationScope AuthorizationScope { get; set; }

		#endregion
	}

	/// <summary>
	/// The access granted to actions and sub-actions of resources; the claims narrow it.
	/// </summary>
	public interface IAuthorizationScopeResourceAction : IDataRowContextProvider
	{
		#region Properties

		ResourceAccessLevel AccessLevel { get; set; }
		string Actions { get; set; }
		long AuthorizationScopeId { get; set; }
		long? AuthorizationScopeResourceActionId { get; set; }
		bool IsEnabled { get; set; }
		string Resources { get; set; }
		string SubActions { get; set; }
		bool ValidForResourceActionItems { get; set; }

		IAuthorizationScope AuthorizationScope { get; set; }
		IEnumerable<IAuthorizationScopeResourceActionClaim> AuthorizationScopeResourceActionClaims { get; }

		#endregion

		#region Methods

		void SetAuthorizationScopeResourceActionClaims(IDataRowProvider<IAuthorizationScopeResourceActionClaim> items);

		#endregion
	}

	/// <summary>
	/// A claim that a principal must match for a resource action.
	/// </summary>
	public interface IAuthorizationScopeResourceActionClaim : IDataRowContextProvider
	{
		#region Properties

		long? AuthorizationScopeResourceActionClaimId { get; set; }
		long AuthorizationScopeResourceActionId { get; set; }
		string ClaimType { get; set; }
		ComparisonOperator ComparisonOperator { get; set; }
		bool IsEnabled { get; set; }
		string Value { get; set; }

		IAuthorizationScopeResourceAction AuthorizationScopeResourceAction { get; set; }

		#endregion
	}

	/// <summary>
	/// The access granted to one item of a resource, named by its resource item id.
	/// </summary>
	public interface IAuthorizationScopeResourceItem : IDataRowContextProvider
	{
		#region Properties

		ResourceAccessLevel AccessLevel { get; set; }
		string Actions { get; set; }
		long AuthorizationScopeId { get; set; }
		long? AuthorizationScopeResourceItemId { get; set; }
		bool IsEnabled { get; set; }
		string Resource { get; set; }
		string ResourceItemId { get; set; }
		string SubActions { get; set; }

		IAuthorizationScope AuthorizationScope { get; set; }
		IEnumerable<IAuthorizationScopeResourceItemClaim> AuthorizationScopeResourceItemClaims { get; }

		#endregion

		#region Methods

		void SetAuthorizationScopeResourceItemClaims(IDataRowProvider<IAuthorizationScopeResourceItemClaim> items);

		#endregion
	}

	/// <summary>
	/// A claim that a principal must match for a resource item.
	/// </summary>
	public interface IAuthorizationScopeResourceItemClaim : IDataRowContextProvider
	{
		#region Properties

		long? AuthorizationScopeResourceItemClaimId { get; set; }
		long AuthorizationScopeResourceItemId { get; set; }
		string ClaimType { get; set; }
		ComparisonOperator ComparisonOperator { get; set; }
		bool IsEnabled { get; set; }
		string Value { get; set; }

		IAuthorizationScopeResourceItem AuthorizationScopeResourceItem { get; set; }

		#endregion
	}

	/// <summary>
	/// A user of a scope, keyed by the scope and the user id, with the claims and the context the
	/// scope gives the user.
	/// </summary>
	public interface IAuthorizationScopeUser : IDataRowContextProvider
	{
		#region Properties

		DateTime? AccessTime { get; set; }
		long AuthorizationScopeId { get; set; }
		DateTime CreatedTime { get; set; }
		bool IsActive { get; set; }
		DateTime UpdatedTime { get; set; }
		/// <summary>
		/// The user's claims, serialized.
		/// </summary>
		string UserClaims { get; set; }
		string UserContext { get; set; }
		string UserId { get; set; }

		IAuthorizationScope AuthorizationScope { get; set; }

		#endregion
	}

	public interface IActionOption : IDataRowContextProvider
	{
		#region Properties

		string Name { get; set; }

		#endregion
	}

	/// <summary>
	/// The request that the authorize test of the client checks against a scope.
	/// </summary>
	public interface IAuthorizationContext : IDataRowContextProvider
	{
		#region Properties

		string Action { get; set; }
		int? AuthorizationContextId { get; set; }
		string ClaimType { get; set; }
		string ClaimValue { get; set; }
		string Resource { get; set; }
		string ResourceItemId { get; set; }
		string SubAction { get; set; }
		string UserName { get; set; }

		#endregion
	}

	public interface IClaim : IDataRowContextProvider
	{
		#region Properties

		long? ClaimId { get; set; }
		string ClaimType { get; set; }
		string Value { get; set; }

		#endregion
	}

	public interface IFilterContext : IDataRowContextProvider
	{
		#region Properties

		long? AuthorizationScopeId { get; set; }
		int? FilterContextId { get; set; }

		#endregion
	}

	public interface IResourceOption : IDataRowContextProvider
	{
		#region Properties

		string Name { get; set; }

		#endregion
	}

	/// <summary>
	/// Settings for reaching one server: SQL Server storage (provider, server address, data
	/// source and credentials) or the web service (remote address, authorization server and the
	/// access token loaded for it).
	/// </summary>
	public interface IServerConnection : IDataRowContextProvider
	{
		#region Properties

		string AccessToken { get; set; }
		string AuthorizationServer { get; set; }
		ConnectionType ConnectionTypeId { get; set; }
		/// <summary>
		/// The database of a local connection.
		/// </summary>
		string DataSource { get; set; }
		bool IsEnabled { get; set; }
		/// <summary>
		/// Set once the connection's data has been loaded.
		/// </summary>
		bool IsLoaded { get; set; }
		string Name { get; set; }
		string Password { get; set; }
		string Provider { get; set; }
		/// <summary>
		/// The SQL Server of a local connection.
		/// </summary>
		string ServerAddress { get; set; }
		int? ServerConnectionId { get; set; }
		/// <summary>
		/// The web service address of a remote connection.
		/// </summary>
		string ServerRemoteAddress { get; set; }
		string TokenType { get; set; }
		int UserConfigurationId { get; set; }
		string UserId { get; set; }

		IUserConfiguration UserConfiguration { get; set; }

		#endregion
	}

	/// <summary>
	/// Per-user settings: the security token service, the start page and the server connections.
	/// </summary>
	public interface IUserConfiguration : IDataRowContextProvider
	{
		#region Properties

		string Name { get; set; }
		bool ShowNewsAtStartup { get; set; }
		PageType StartPageId { get; set; }
		string STSAddress { get; set; }
		string STSClientId { get; set; }
		string STSClientSecret { get; set; }
		int? UserConfigurationId { get; set; }

		IEnumerable<IServerConnection> ServerConnections { get; }

		#endregion

		#region Methods

		void SetServerConnections(IDataRowProvider<IServerConnection> items);

		#endregion
	}
}
