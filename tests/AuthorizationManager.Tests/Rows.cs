using System;
using System.Collections.Generic;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers;
using Zendenia.AuthorizationManager.Data.Model.EntityManagers;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Tests
{
	// Service data rows of a scope and of a server connection, joined to the entity managers by a
	// resource factory and facades the way the client's entities are.

	internal class Scope : ServiceDataRowBase, IAuthorizationScope
	{
		public Scope() { }
		public Scope(DataRowState? state) : base(state) { }
		public long? AuthorizationScopeId { get; set; }
		public AuthorizationScopeAccessLevel DefaultResourceActionAccessLevel { get; set; }
		public AuthorizationScopeAccessLevel DefaultResourceItemAccessLevel { get; set; }
		public string DefaultUserContext { get; set; }
		public bool IsEnabled { get; set; }
		public MissingUserPolicy MissingUserPolicyId { get; set; }
		public string Name { get; set; }
		public bool RequireActiveUser { get; set; }
		public ResourceItemActionPolicy ResourceItemPolicyId { get; set; }
		public int? ServerConnectionId { get; set; }
		public ResourceActionList Actions { get; set; }
		public ResourceItemList Items { get; set; }
		public ScopeUserList Users { get; set; }
		IEnumerable<IAuthorizationScopeExport> IAuthorizationScope.AuthorizationScopeExports => null;
		IEnumerable<IAuthorizationScopeResourceAction> IAuthorizationScope.AuthorizationScopeResourceActions => this.Actions;
		IEnumerable<IAuthorizationScopeResourceItem> IAuthorizationScope.AuthorizationScopeResourceItems => this.Items;
		IEnumerable<IAuthorizationScopeUser> IAuthorizationScope.AuthorizationScopeUsers => this.Users;
		public void SetAuthorizationScopeExports(IDataRowProvider<IAuthorizationScopeExport> items) { }
		public void SetAuthorizationScopeResourceActions(IDataRowProvider<IAuthorizationScopeResourceAction> items) => this.Actions = items as ResourceActionList;
		public void SetAuthorizationScopeResourceItems(IDataRowProvider<IAuthorizationScopeResourceItem> items) => this.Items = items as ResourceItemList;
		public void SetAuthorizationScopeUsers(IDataRowProvider<IAuthorizationScopeUser> items) => this.Users = items as ScopeUserList;
	}

	internal class ResourceAction : ServiceDataRowBase, IAuthorizationScopeResourceAction
	{
		public ResourceAction() { }
		public ResourceAction(DataRowState? state) : base(state) { }
		public ResourceAccessLevel AccessLevel { get; set; }
		public string Actions { get; set; }
		public long AuthorizationScopeId { get; set; }
		public long? AuthorizationScopeResourceActionId { get; set; }
		public bool IsEnabled { get; set; }
		public string Resources { get; set; }
		public string SubActions { get; set; }
		public bool ValidForResourceActionItems { get; set; }
		public IAuthorizationScope AuthorizationScope { get; set; }
		public ActionClaimList Claims { get; set; }
		IEnumerable<IAuthorizationScopeResourceActionClaim> IAuthorizationScopeResourceAction.AuthorizationScopeResourceActionClaims => this.Claims;
		public void SetAuthorizationScopeResourceActionClaims(IDataRowProvider<IAuthorizationScopeResourceActionClaim> items) => this.Claims = items as ActionClaimList;
	}

	internal class ActionClaim : ServiceDataRowBase, IAuthorizationScopeResourceActionClaim
	{
		public ActionClaim() { }
		public ActionClaim(DataRowState? state) : base(state) { }
		public long? AuthorizationScopeResourceActionClaimId { get; set; }
		public long AuthorizationScopeResourceActionId { get; set; }
		public string ClaimType { get; set; }
		public ComparisonOperator ComparisonOperator { get; set; }
		public bool IsEnabled { get; set; }
		public string Value { get; set; }
		public IAuthorizationScopeResourceAction AuthorizationScopeResourceAction { get; set; }
	}

	internal class ResourceItem : ServiceDataRowBase, IAuthorizationScopeResourceItem
	{
		public ResourceItem() { }
		public ResourceItem(DataRowState? state) : base(state) { }
		public ResourceAccessLevel AccessLevel { get; set; }
		public string Actions { get; set; }
		public long AuthorizationScopeId { get; set; }
		public long? AuthorizationScopeResourceItemId { get; set; }
		public bool IsEnabled { get; set; }
		public string Resource { get; set; }
		public string ResourceItemId { get; set; }
		public string SubActions { get; set; }
		public IAuthorizationScope AuthorizationScope { get; set; }
		public ItemClaimList Claims { get; set; }
		IEnumerable<IAuthorizationScopeResourceItemClaim> IAuthorizationScopeResourceItem.AuthorizationScopeResourceItemClaims => this.Claims;
		public void SetAuthorizationScopeResourceItemClaims(IDataRowProvider<IAuthorizationScopeResourceItemClaim> items) => this.Claims = items as ItemClaimList;
	}

	internal class ItemClaim : ServiceDataRowBase, IAuthorizationScopeResourceItemClaim
	{
		public ItemClaim() { }
		public ItemClaim(DataRowState? state) : base(state) { }
		public long? AuthorizationScopeResourceItemClaimId { get; set; }
		public long AuthorizationScopeResourceItemId { get; set; }
		public string ClaimType { get; set; }
		public ComparisonOperator ComparisonOperator { get; set; }
		public bool IsEnabled { get; set; }
		public string Value { get; set; }
		public IAuthorizationScopeResourceItem AuthorizationScopeResourceItem { get; set; }
	}

	internal class ScopeUser : ServiceDataRowBase, IAuthorizationScopeUser
	{
		public ScopeUser() { }
		public ScopeUser(DataRowState? state) : base(state) { }
		public DateTime? AccessTime { get; set; }
		public long AuthorizationScopeId { get; set; }
		public DateTime CreatedTime { get; set; }
		public bool IsActive { get; set; }
		public DateTime UpdatedTime { get; set; }
		public string UserClaims { get; set; }
		public string UserContext { get; set; }
		public string UserId { get; set; }
		public IAuthorizationScope AuthorizationScope { get; set; }
	}

	internal class Connection : ServiceDataRowBase, IServerConnection
	{
		public string AccessToken { get; set; }
		public string AuthorizationServer { get; set; }
		public ConnectionType ConnectionTypeId { get; set; }
		public string DataSource { get; set; }
		public bool IsEnabled { get; set; }
		public bool IsLoaded { get; set; }
		public string Name { get; set; }
		public string Password { get; set; }
		public string Provider { get; set; }
		public string ServerAddress { get; set; }
		public int? ServerConnectionId { get; set; }
		public string ServerRemoteAddress { get; set; }
		public string TokenType { get; set; }
		public int UserConfigurationId { get; set; }
		public string UserId { get; set; }
		public IUserConfiguration UserConfiguration { get; set; }
	}

	internal class ScopeList : ServiceDataRowCollection<Scope> { }
	internal class ResourceActionList : ServiceDataRowCollection<ResourceAction> { }
	internal class ActionClaimList : ServiceDataRowCollection<ActionClaim> { }
	internal class ResourceItemList : ServiceDataRowCollection<ResourceItem> { }
	internal class ItemClaimList : ServiceDataRowCollection<ItemClaim> { }
	internal class ScopeUserList : ServiceDataRowCollection<ScopeUser> { }

	internal class ResourceFactory : IResourceFactory
	{
		public object CreateItem(string resource, DataRowState? state)
		{
			switch (resource)
			{
				case "AuthorizationScope": return new Scope(state);
				case "AuthorizationScopeResourceAction": return new ResourceAction(state);
				case "AuthorizationScopeResourceActionClaim": return new ActionClaim(state);
				case "AuthorizationScopeResourceItem": return new ResourceItem(state);
				case "AuthorizationScopeResourceItemClaim": return new ItemClaim(state);
				case "AuthorizationScopeUser": return new ScopeUser(state);
				default: return null;
			}
		}
		public object CreateItems(string resource)
		{
			switch (resource)
			{
				case "AuthorizationScope": return new ScopeList();
				case "AuthorizationScopeResourceAction": return new ResourceActionList();
				case "AuthorizationScopeResourceActionClaim": return new ActionClaimList();
				case "AuthorizationScopeResourceItem": return new ResourceItemList();
				case "AuthorizationScopeResourceItemClaim": return new ItemClaimList();
				case "AuthorizationScopeUser": return new ScopeUserList();
				default: return null;
			}
		}
	}

	internal class EntityFacade : Data.Model.EntityFacadeBase
	{
		public EntityFacade() : base(new ResourceFactory())
		{
			this.AuthorizationScopeManager = new AuthorizationScopeManager<Scope, ScopeList>(this);
			this.AuthorizationScopeResourceActionManager = new AuthorizationScopeResourceActionManager<ResourceAction, ResourceActionList>(this);
		}
		public AuthorizationScopeManager<Scope, ScopeList> AuthorizationScopeManager { get; }
		public AuthorizationScopeResourceActionManager<ResourceAction, ResourceActionList> AuthorizationScopeResourceActionManager { get; }
	}

	internal class ConfigEntityFacade : Data.ConfigModel.EntityFacadeBase
	{
		public ConfigEntityFacade() : base(null)
		{
			this.ServerConnectionManager = new ServerConnectionManager<Connection, List<Connection>>(this);
		}
		public ServerConnectionManager<Connection, List<Connection>> ServerConnectionManager { get; }
	}
}
