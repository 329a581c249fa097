using System.Linq;
using Xunit;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Tests
{
	public class EntityManagerTests
	{
		private readonly EntityFacade Facade = new EntityFacade();

		/// <summary>
		/// A stored scope (1) with a resource action (10) and its claim (100), a resource item (20)
		/// and its claim (200) and the user alice, as rows arrive before any key is set.
		/// </summary>
		private static Scope StoredScope()
		{
			return new Scope(DataRowState.Unchanged)
			{
				AuthorizationScopeId = 1,
				Name = "Sales",
				Actions = new ResourceActionList
				{
					new ResourceAction(DataRowState.Unchanged)
					{
						AuthorizationScopeResourceActionId = 10, AuthorizationScopeId = 1, Resources = "Orders", Actions = "Read",
						Claims = new ActionClaimList { new ActionClaim(DataRowState.Unchanged) { AuthorizationScopeResourceActionClaimId = 100, AuthorizationScopeResourceActionId = 10, ClaimType = "role", Value = "admin" } }
					}
				},
				Items = new ResourceItemList
				{
					new ResourceItem(DataRowState.Unchanged)
					{
						AuthorizationScopeResourceItemId = 20, AuthorizationScopeId = 1, Resource = "Orders", ResourceItemId = "42", AccessLevel = ResourceAccessLevel.Editable,
						Claims = new ItemClaimList { new ItemClaim(DataRowState.Unchanged) { AuthorizationScopeResourceItemClaimId = 200, AuthorizationScopeResourceItemId = 20, ClaimType = "sub", Value = "alice" } }
					}
				},
				Users = new ScopeUserList { new ScopeUser(DataRowState.Unchanged) { AuthorizationScopeId = 1, UserId = "alice", UserContext = "north" } }
			};
		}

		private static string Key(IDataRowContextProvider item) => item.DataRowContextKey;

		[Fact]
		public void CopyTakesTheWholeScopeAndKeysItsRowsByIdOrByANewKey()
		{
			var scope = StoredScope();
			var added = new ResourceAction(DataRowState.Added) { Resources = "Invoices" };
			scope.Actions.Add(added);
			var manager = this.Facade.AuthorizationScopeManager;

			var copy = manager.Copy(scope, CopySettings.FullCopyAll());

			Assert.NotSame(scope, copy);
			Assert.Equal(("Sales", "1"), (copy.Name, Key(copy)));
			Assert.Equal(new[] { "10", Key(added) }, copy.Actions.Select(Key));
			Assert.StartsWith("New:", Key(added));
			Assert.Equal(DataRowState.Added, copy.Actions[1].DataRowContext.DataRowState);
			var claim = copy.Actions[0].Claims.Single();
			Assert.NotSame(scope.Actions[0].Claims[0], claim);
			Assert.Equal(("role", "admin", "100"), (claim.ClaimType, claim.Value, Key(claim)));
			Assert.Equal(("42", "200"), (copy.Items[0].ResourceItemId, Key(copy.Items[0].Claims[0])));
			Assert.Equal("1|alice", Key(copy.Users[0]));
			Assert.Equal("1|alice", this.Facade.GenericEntityFacade.AuthorizationScopeUserManager.GetKey(1, "alice"));

			// An item copy leaves the relations out, a copy of the current rows the deleted ones.
			var item = manager.Copy(scope, CopySettings.ItemCopy());
			Assert.Equal(("Sales", null), (item.Name, item.Actions));
			scope.Actions[0].SetDataRowContext(null, DataRowState.Deleted);
			Assert.Equal(new[] { "Invoices" }, manager.Copy(scope, CopySettings.FullCopyCurrent()).Actions.Select(o => o.Resources));
		}

		[Fact]
		public void ImportMergesTheRowsThatComeBackIntoTheRowsThatWereSent()
		{
			var manager = this.Facade.AuthorizationScopeManager;
			var local = manager.Copy(StoredScope(), CopySettings.FullCopyAll());
			var kept = local.Actions[0];
			var server = manager.Copy(local, CopySettings.FullCopyAll());
			server.Actions[0].Actions = "Read,Write";
			server.Actions[0].Claims[0].Value = "owner";
			server.Actions.Add(new ResourceAction(DataRowState.Added) { AuthorizationScopeResourceActionId = 11 });
			server.Items.Clear();
			server.Items.DeletedItemKeys.Add("20");

			manager.Import(local, server, CopySettings.FullCopyAll());

			Assert.Same(kept, local.Actions[0]);
			Assert.Equal(("Read,Write", "owner"), (kept.Actions, kept.Claims.Single().Value));
			Assert.Equal(new long?[] { 10, 11 }, local.Actions.Select(o => o.AuthorizationScopeResourceActionId));
			Assert.Empty(local.Items);
			Assert.Equal("alice", local.Users.Single().UserId);
		}

		[Fact]
		public void ValidationTrimsAndCutsTheTextsOfTheScopeAndOfItsChildrenWhenAsked()
		{
			var scope = StoredScope();
			scope.Name = "  " + new string('n', 600);
			scope.DefaultUserContext = null;
			scope.Items[0].Resource = new string('r', 300);
			scope.Users[0].UserId = new string('u', 200);
			var manager = this.Facade.AuthorizationScopeManager;

			Assert.Empty(manager.Validate(scope));
			Assert.Equal((500, string.Empty, 300), (scope.Name.Length, scope.DefaultUserContext, scope.Items[0].Resource.Length));

			Assert.Empty(manager.Validate(scope, new ValidationSettings { ValidateProperties = true, ValidateChildren = true }));
			Assert.Equal((200, 128), (scope.Items[0].Resource.Length, scope.Users[0].UserId.Length));
		}

		[Fact]
		public void InitializeResetsTheChosenFieldsToTheirDefaultsAndCanRemoveTheChildren()
		{
			var scope = StoredScope();
			scope.DefaultResourceActionAccessLevel = AuthorizationScopeAccessLevel.Admin;
			scope.ResourceItemPolicyId = ResourceItemActionPolicy.Deny;
			var manager = this.Facade.AuthorizationScopeManager;

			manager.Initialize(scope, new InitializeSettings(FieldInitializeOption.Reset, FieldCopyOptions.NonPrimaryKeys, RelationFieldInitializeOption.Include, RelationFieldInitializeOption.None, false));

			Assert.Equal((1L, "", AuthorizationScopeAccessLevel.Deny, ResourceItemActionPolicy.MatchResourceId), (scope.AuthorizationScopeId.Value, scope.Name, scope.DefaultResourceActionAccessLevel, scope.ResourceItemPolicyId));
			Assert.Equal((ResourceAccessLevel.None, ResourceAccessLevel.Disabled), (scope.Actions[0].AccessLevel, scope.Items[0].AccessLevel));
			Assert.Equal((10L, ""), (scope.Actions[0].AuthorizationScopeResourceActionId.Value, scope.Actions[0].Claims[0].Value));
			// The scope and the user id are the user's key, so they stay.
			Assert.Equal((1L, "alice", ""), (scope.Users[0].AuthorizationScopeId, scope.Users[0].UserId, scope.Users[0].UserContext));

			manager.Initialize(scope);
			Assert.Null(scope.AuthorizationScopeId);
			manager.Initialize(scope, InitializeSettings.RelationInitialization(RelationFieldInitializeOption.Remove, RelationFieldInitializeOption.None));
			Assert.Equal((null, null, null), (scope.Actions, scope.Items, scope.Users));
		}

		[Fact]
		public void AKeyCascadesToTheChildrenAndAParentSetsTheKeyThatRefersToIt()
		{
			var scope = new Scope(DataRowState.Added)
			{
				Actions = new ResourceActionList { new ResourceAction(DataRowState.Added) { Claims = new ActionClaimList { new ActionClaim(DataRowState.Added) } } },
				Users = new ScopeUserList { new ScopeUser(DataRowState.Added) }
			};

			this.Facade.AuthorizationScopeManager.LoadInstanceField(scope, AuthorizationScopeField.AuthorizationScopeId, 5L, false, false, false);
			Assert.Equal(0, scope.Actions[0].AuthorizationScopeId);
			this.Facade.AuthorizationScopeManager.LoadInstanceField(scope, AuthorizationScopeField.AuthorizationScopeId, 5L, true, false, false);
			Assert.Equal((5L, 5L), (scope.Actions[0].AuthorizationScopeId, scope.Users[0].AuthorizationScopeId));
			this.Facade.AuthorizationScopeResourceActionManager.LoadInstanceField(scope.Actions[0], "authorizationScopeResourceActionId", 9, true, false, false);
			Assert.Equal(9, scope.Actions[0].Claims[0].AuthorizationScopeResourceActionId);

			var action = new ResourceAction();
			this.Facade.AuthorizationScopeResourceActionManager.LoadInstanceField(action, "AuthorizationScope", new Scope { AuthorizationScopeId = 3 }, true, false, false);
			Assert.Equal(3, action.AuthorizationScopeId);
		}

		[Fact]
		public void AChangedOrDeletedChildMakesTheScopeDirtyUntilChangesAreAccepted()
		{
			var scope = StoredScope();
			var manager = this.Facade.AuthorizationScopeManager;
			Assert.False(manager.DataRowStateIsDirty(scope));

			scope.Actions[0].Claims[0].SetDataRowContext(null, DataRowState.Modified);
			scope.Items.DeletedItemKeys.Add("21");
			Assert.True(manager.DataRowStateIsDirty(scope));

			manager.AcceptChanges(scope);
			Assert.False(manager.DataRowStateIsDirty(scope));
			Assert.Empty(scope.Items.DeletedItemKeys);
			Assert.Equal(DataRowState.Unchanged, scope.Actions[0].Claims[0].DataRowContext.DataRowState);
		}
	}
}
