/*
 * Exercises the authorization scope manager of the entity facade on an in-memory scope tree that
 * StoredScope builds fresh for each test. The tests cover copying the tree whole, as one item, or
 * as current rows only, and merging returned rows into the rows that were sent. They also cover
 * trimming and cutting texts during validation, resetting fields to their defaults, cascading keys
 * from parents to children, and tracking dirtiness until changes are accepted. Rows are compared
 * through Key, which returns the data row context key: a stored row is keyed by its id as text,
 * while an added row without an id carries a generated key that starts with New:.
 */
using System.Linq;
using Xunit;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.Business;
using Zendenia.AuthorizationManager.Net.Services.V1.Model;
using Zendenia.Data;
using ActionClaim = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeResourceActionClaim;
using ItemClaim = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeResourceItemClaim;
using ResourceAction = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeResourceAction;
using ResourceActionClaimCollection = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeResourceActionClaimCollection;
using ResourceActionCollection = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeResourceActionCollection;
using ResourceItem = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeResourceItem;
using ResourceItemClaimCollection = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeResourceItemClaimCollection;
using ResourceItemCollection = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeResourceItemCollection;
using Scope = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScope;
using ScopeUser = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeUser;
using ScopeUserCollection = Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScopeUserCollection;

namespace Zendenia.AuthorizationManager.Tests
{
	public class EntityManagerTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so this facade is read from the current
		/// system context once per test, and every manager these tests call is taken from it.
		/// </summary>
		private readonly EntityFacade Facade = SystemContext.Current.EntityFacade;

		/// <summary>
		/// A stored scope (1) with a resource action (10) and its claim (100), a resource item (20)
		/// and its claim (200) and the user alice, as rows arrive before any key is set.
		/// </summary>
		private static Scope StoredScope()
		{
			// Every row is created in the Unchanged state with its ids already filled, so it
			// behaves as a loaded row: copies key it by id and the dirty check reports nothing
			// until a test changes a row.
			return new Scope(false, DataRowState.Unchanged)
			{
				AuthorizationScopeId = 1,
				Name = "Sales",
				AuthorizationScopeResourceActions = new ResourceActionCollection
				{
					new ResourceAction(false, DataRowState.Unchanged)
					{
						AuthorizationScopeResourceActionId = 10, AuthorizationScopeId = 1, Resources = "Orders", Actions = "Read",
						AuthorizationScopeResourceActionClaims = new ResourceActionClaimCollection { new ActionClaim(false, DataRowState.Unchanged) { AuthorizationScopeResourceActionClaimId = 100, AuthorizationScopeResourceActionId = 10, ClaimType = "role", Value = "admin" } }
					}
				},
				AuthorizationScopeResourceItems = new ResourceItemCollection
				{
					new ResourceItem(false, DataRowState.Unchanged)
					{
						AuthorizationScopeResourceItemId = 20, AuthorizationScopeId = 1, Resource = "Orders", ResourceItemId = "42", AccessLevel = ResourceAccessLevel.Editable,
						AuthorizationScopeResourceItemClaims = new ResourceItemClaimCollection { new ItemClaim(false, DataRowState.Unchanged) { AuthorizationScopeResourceItemClaimId = 200, AuthorizationScopeResourceItemId = 20, ClaimType = "sub", Value = "alice" } }
					}
				},
				AuthorizationScopeUsers = new ScopeUserCollection { new ScopeUser(false, DataRowState.Unchanged) { AuthorizationScopeId = 1, UserId = "alice", UserContext = "north" } }
			};
		}

		/// <summary>
		/// Stored rows give their id as text, for example 10 for the first action. A scope user
		/// gives its scope id and user id joined by a bar, for example 1|alice, which is the same
		/// text the user manager's GetKey builds.
		/// </summary>
		private static string Key(IDataRowContextProvider item) => item.DataRowContextKey;

		[Fact]
		public void CopyTakesTheWholeScopeAndKeysItsRowsByIdOrByANewKey()
		{
			var scope = StoredScope();
			// An added action with no id, so no key can come from an id and a generated one must
			// be used instead.
			var added = new ResourceAction(false, DataRowState.Added) { Resources = "Invoices" };
			// Appended after the stored action 10, so the copy must keep both rows in this order.
			scope.AuthorizationScopeResourceActions.Add(added);
			var manager = this.Facade.AuthorizationScopeManager;

			// FullCopyAll copies the scope, every relation and every row whatever its state; the
			// last step of this test contrasts it with FullCopyCurrent.
			var copy = manager.Copy(scope, CopySettings.FullCopyAll());

			Assert.NotSame(scope, copy);
			Assert.Equal(("Sales", "1"), (copy.Name, Key(copy)));
			// The stored action keeps the key 10 that comes from its id, and the added one keeps
			// the generated key it already had, so the source and the copy share that key.
			Assert.Equal(new[] { "10", Key(added) }, copy.AuthorizationScopeResourceActions.Select(Key));
			Assert.StartsWith("New:", Key(added));
			// A copy keeps each row's state, so the added action is still Added and would still be
			// inserted on a save.
			Assert.Equal(DataRowState.Added, copy.AuthorizationScopeResourceActions[1].DataRowContext.DataRowState);
			var claim = copy.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims.Single();
			// The copy is deep: the claim under the copied action is a new object, yet it keeps
			// its values and its key 100.
			Assert.NotSame(scope.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims[0], claim);
			Assert.Equal(("role", "admin", "100"), (claim.ClaimType, claim.Value, Key(claim)));
			Assert.Equal(("42", "200"), (copy.AuthorizationScopeResourceItems[0].ResourceItemId, Key(copy.AuthorizationScopeResourceItems[0].AuthorizationScopeResourceItemClaims[0])));
			Assert.Equal("1|alice", Key(copy.AuthorizationScopeUsers[0]));
			// Built from the scope id 1 and the user id alone, this key matches the one a copied
			// user carries, so a user can be found by GetKey without first loading the row.
			Assert.Equal("1|alice", this.Facade.GenericEntityFacade.AuthorizationScopeUserManager.GetKey(1, "alice"));

			// An item copy leaves the relations out, a copy of the current rows the deleted ones.
			var item = manager.Copy(scope, CopySettings.ItemCopy());
			Assert.Equal(("Sales", null), (item.Name, item.AuthorizationScopeResourceActions));
			// Marking the stored action Deleted leaves it in the collection, so only the copy
			// settings decide whether it is dropped; in the next line just the added Invoices
			// action survives.
			scope.AuthorizationScopeResourceActions[0].SetDataRowContext(null, DataRowState.Deleted);
			Assert.Equal(new[] { "Invoices" }, manager.Copy(scope, CopySettings.FullCopyCurrent()).AuthorizationScopeResourceActions.Select(o => o.Resources));
		}

		[Fact]
		public void ImportMergesTheRowsThatComeBackIntoTheRowsThatWereSent()
		{
			var manager = this.Facade.AuthorizationScopeManager;
			// local is a full copy, so this test owns its rows; kept is the row whose identity
			// must survive the import.
			var local = manager.Copy(StoredScope(), CopySettings.FullCopyAll());
			var kept = local.AuthorizationScopeResourceActions[0];
			// A second full copy plays the rows that come back, so the edits below never touch
			// local.
			var server = manager.Copy(local, CopySettings.FullCopyAll());
			server.AuthorizationScopeResourceActions[0].Actions = "Read,Write";
			// The change sits one level below the action, so the import must merge claims as well
			// as actions.
			server.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims[0].Value = "owner";
			// An action with the new id 11 that local does not have; the import must append it
			// after action 10.
			server.AuthorizationScopeResourceActions.Add(new ResourceAction(false, DataRowState.Added) { AuthorizationScopeResourceActionId = 11 });
			server.AuthorizationScopeResourceItems.Clear();
			// The items are cleared, and key 20 is listed as deleted, which tells the import to
			// remove item 20 from local as well.
			server.AuthorizationScopeResourceItems.DeletedItemKeys.Add("20");

			// Import merges server into local in place, matching rows by key: a matching row is
			// updated field by field and keeps its identity, a row with a new key is added, and a
			// row under a deleted key is removed.
			manager.Import(local, server, CopySettings.FullCopyAll());

			Assert.Same(kept, local.AuthorizationScopeResourceActions[0]);
			Assert.Equal(("Read,Write", "owner"), (kept.Actions, kept.AuthorizationScopeResourceActionClaims.Single().Value));
			Assert.Equal(new long?[] { 10, 11 }, local.AuthorizationScopeResourceActions.Select(o => o.AuthorizationScopeResourceActionId));
			Assert.Empty(local.AuthorizationScopeResourceItems);
			// Users the server copy did not change stay as they were.
			Assert.Equal("alice", local.AuthorizationScopeUsers.Single().UserId);
		}

		[Fact]
		public void ValidationTrimsAndCutsTheTextsOfTheScopeAndOfItsChildrenWhenAsked()
		{
			var scope = StoredScope();
			// Two spaces and 600 characters: validation trims them and then cuts the result to
			// 500.
			scope.Name = "  " + new string('n', 600);
			// Validation turns a null text into an empty one, as the next assert shows.
			scope.DefaultUserContext = null;
			scope.AuthorizationScopeResourceItems[0].Resource = new string('r', 300);
			scope.AuthorizationScopeUsers[0].UserId = new string('u', 200);
			var manager = this.Facade.AuthorizationScopeManager;

			// Without settings, Validate reports no errors yet trims and cuts the scope's own
			// texts. The 300-character Resource of the child item stays whole, because children
			// are not visited.
			Assert.Empty(manager.Validate(scope));
			Assert.Equal((500, string.Empty, 300), (scope.Name.Length, scope.DefaultUserContext, scope.AuthorizationScopeResourceItems[0].Resource.Length));

			// With properties and children validated, the item's Resource is cut to 200 and the
			// user id to 128, again with no errors reported.
			Assert.Empty(manager.Validate(scope, new ValidationSettings { ValidateProperties = true, ValidateChildren = true }));
			Assert.Equal((200, 128), (scope.AuthorizationScopeResourceItems[0].Resource.Length, scope.AuthorizationScopeUsers[0].UserId.Length));
		}

		[Fact]
		public void InitializeResetsTheChosenFieldsToTheirDefaultsAndCanRemoveTheChildren()
		{
			var scope = StoredScope();
			// Non-default values, so the reset below can be seen on these fields.
			scope.DefaultResourceActionAccessLevel = AuthorizationScopeAccessLevel.Admin;
			scope.ResourceItemPolicyId = ResourceItemActionPolicy.Deny;
			var manager = this.Facade.AuthorizationScopeManager;

			// Reset only the non-primary-key fields. The first relation option, Include, carries
			// the reset into the children and their claims, as the asserts below show.
			manager.Initialize(scope, new InitializeSettings(FieldInitializeOption.Reset, FieldCopyOptions.NonPrimaryKeys, RelationFieldInitializeOption.Include, RelationFieldInitializeOption.None, false));

			// Id 1 survives as a primary key. Name becomes empty, the access level becomes Deny
			// and the policy becomes MatchResourceId.
			Assert.Equal((1L, "", AuthorizationScopeAccessLevel.Deny, ResourceItemActionPolicy.MatchResourceId), (scope.AuthorizationScopeId.Value, scope.Name, scope.DefaultResourceActionAccessLevel, scope.ResourceItemPolicyId));
			// The defaults differ by row type: an action's access level resets to None, an item's
			// to Disabled.
			Assert.Equal((ResourceAccessLevel.None, ResourceAccessLevel.Disabled), (scope.AuthorizationScopeResourceActions[0].AccessLevel, scope.AuthorizationScopeResourceItems[0].AccessLevel));
			// The action keeps its id 10 while its claim's value is emptied, so the reset reaches
			// grandchildren too.
			Assert.Equal((10L, ""), (scope.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionId.Value, scope.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims[0].Value));
			// The scope and the user id are the user's key, so they stay.
			Assert.Equal((1L, "alice", ""), (scope.AuthorizationScopeUsers[0].AuthorizationScopeId, scope.AuthorizationScopeUsers[0].UserId, scope.AuthorizationScopeUsers[0].UserContext));

			// The default settings also reset primary keys, so the scope id becomes null.
			manager.Initialize(scope);
			Assert.Null(scope.AuthorizationScopeId);
			// Remove sets all three relation collections to null instead of resetting their rows.
			manager.Initialize(scope, InitializeSettings.RelationInitialization(RelationFieldInitializeOption.Remove, RelationFieldInitializeOption.None));
			Assert.Equal((null, null, null), (scope.AuthorizationScopeResourceActions, scope.AuthorizationScopeResourceItems, scope.AuthorizationScopeUsers));
		}

		[Fact]
		public void AKeyCascadesToTheChildrenAndAParentSetsTheKeyThatRefersToIt()
		{
			// A new tree whose ids are all unset, so every key read below shows only what loading
			// the field has copied.
			var scope = new Scope(false, DataRowState.Added)
			{
				AuthorizationScopeResourceActions = new ResourceActionCollection { new ResourceAction(false, DataRowState.Added) { AuthorizationScopeResourceActionClaims = new ResourceActionClaimCollection { new ActionClaim(false, DataRowState.Added) } } },
				AuthorizationScopeUsers = new ScopeUserCollection { new ScopeUser(false, DataRowState.Added) }
			};

			// With the fourth argument false, loading the id changes the scope only, and the
			// action's scope id stays 0.
			this.Facade.AuthorizationScopeManager.LoadInstanceField(scope, AuthorizationScopeField.AuthorizationScopeId, 5L, false, false, false);
			Assert.Equal(0, scope.AuthorizationScopeResourceActions[0].AuthorizationScopeId);
			// With it true, the id 5 cascades to the actions and the users.
			this.Facade.AuthorizationScopeManager.LoadInstanceField(scope, AuthorizationScopeField.AuthorizationScopeId, 5L, true, false, false);
			Assert.Equal((5L, 5L), (scope.AuthorizationScopeResourceActions[0].AuthorizationScopeId, scope.AuthorizationScopeUsers[0].AuthorizationScopeId));
			// The field can also be named by a string, here in camel case; the id 9 then reaches
			// the claims of that action.
			this.Facade.AuthorizationScopeResourceActionManager.LoadInstanceField(scope.AuthorizationScopeResourceActions[0], "authorizationScopeResourceActionId", 9, true, false, false);
			Assert.Equal(9, scope.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims[0].AuthorizationScopeResourceActionId);

			var action = new ResourceAction();
			// Loading a parent navigation field sets the foreign key from the parent's id: scope 3
			// gives the action the scope id 3.
			this.Facade.AuthorizationScopeResourceActionManager.LoadInstanceField(action, "AuthorizationScope", new Scope { AuthorizationScopeId = 3 }, true, false, false);
			Assert.Equal(3, action.AuthorizationScopeId);
		}

		[Fact]
		public void AChangedOrDeletedChildMakesTheScopeDirtyUntilChangesAreAccepted()
		{
			var scope = StoredScope();
			var manager = this.Facade.AuthorizationScopeManager;
			// A freshly built tree of Unchanged rows is not dirty.
			Assert.False(manager.DataRowStateIsDirty(scope));

			scope.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims[0].SetDataRowContext(null, DataRowState.Modified);
			// A key can be listed as deleted without any row for it; together with the modified
			// claim two levels down, it makes the check report the scope as dirty.
			scope.AuthorizationScopeResourceItems.DeletedItemKeys.Add("21");
			Assert.True(manager.DataRowStateIsDirty(scope));

			// AcceptChanges empties the deleted keys and returns the rows to Unchanged, down to
			// the claim, so the scope is clean again.
			manager.AcceptChanges(scope);
			Assert.False(manager.DataRowStateIsDirty(scope));
			Assert.Empty(scope.AuthorizationScopeResourceItems.DeletedItemKeys);
			Assert.Equal(DataRowState.Unchanged, scope.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims[0].DataRowContext.DataRowState);
		}
	}
}
