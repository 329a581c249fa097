/*
 * Runs the authorization scope data portal end to end: a scope with its resource actions, resource
 * items, their claims and its users is created, read, updated and deleted, once on local storage
 * and once through a web service. A further test checks that the relations of a whole list are
 * loaded in one call. Each test points SystemContext.Current's master server connection at its own
 * store before using the portal, which is why the class shares the xUnit collection of the other
 * tests that set that connection. CreateReadUpdateAndDeleteAsync holds the shared steps and needs
 * an empty store, since it asserts exact counts such as one deleted user and no resource actions
 * left.
 */
using System.Linq;
using System.Threading.Tasks;
using AuthorizationManager.Service;
using Xunit;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Net.Services.V1;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Tests
{
	[Collection("Master server connection")]
	public class DataPortalTests
	{
		[Fact]
		public async Task AScopeWithItsRowsIsCreatedReadUpdatedAndDeletedOnTheLocalStorage()
		{
			var connection = new ServerConnection { DataSource = "Authorization" };
			// Fills in the local connection's other values from its data source before it becomes
			// the master connection that the portal uses.
			SystemContext.Current.ConfigEntityFacade.ServerConnectionManager.InitializeNewValues(connection, ConnectionType.Local);
			SystemContext.Current.ConfigurationContext.MasterServerConnection = connection;

			await CreateReadUpdateAndDeleteAsync();
		}

		[Fact]
		public async Task AScopeWithItsRowsIsCreatedReadUpdatedAndDeletedThroughTheWebService()
		{
			// The web service listens on a free port, and the using block disposes it once the
			// steps have finished.
			using (var service = new WebService(Zendenia.Net.Tests.LocalServer.FreePort()))
			{
				// Only the connection changes between the two tests, so the same steps now reach
				// storage through the web service.
				SystemContext.Current.ConfigurationContext.MasterServerConnection = new ServerConnection { ConnectionTypeId = ConnectionType.Remote, ServerRemoteAddress = service.Address };

				await CreateReadUpdateAndDeleteAsync();
			}
		}

		[Fact]
		public async Task TheRelationsOfAListAreLoadedInOneFetchAndANewParentGetsAnEmptyList()
		{
			SystemContext.Current.ConfigurationContext.MasterServerConnection = new ServerConnection { ConnectionTypeId = ConnectionType.Local, Provider = "System.Data.SqlClient", ServerAddress = "localhost", DataSource = "Relations" };
			var portal = SystemContext.Current.DataPortal;
			var saved = new AuthorizationScopeCollection();
			foreach (var name in new[] { "North", "South" })
			{
				saved.Add(new AuthorizationScope(true, DataRowState.Added)
				{
					Name = name,
					AuthorizationScopeResourceActions = new AuthorizationScopeResourceActionCollection { new AuthorizationScopeResourceAction(true, DataRowState.Added) { Resources = name } },
					AuthorizationScopeUsers = new AuthorizationScopeUserCollection { new AuthorizationScopeUser(true, DataRowState.Added) { UserId = "carol" } }
				});
			}
			// Two scopes, each with one resource action named after the scope and the same user
			// carol, saved in one call.
			await portal.AuthorizationScopeManager.SaveItemsAsync(saved);

			var scopes = await portal.AuthorizationScopeManager.GetItemsAsync();
			// An unsaved scope is added to the list to check that a parent without a key gets an
			// empty collection; Assert.Empty below would throw on null.
			var added = new AuthorizationScope(true, DataRowState.Added);
			scopes.Add(added);
			// One call loads the resource actions of every scope in the list.
			await portal.AuthorizationScopeManager.LoadAuthorizationScopeResourceActionsAsync(scopes, false, false, null, null);
			// Take(2) leaves out the unsaved scope; this relies on the store returning North
			// before South and holding no other scopes.
			Assert.Equal(new[] { "North", "South" }, scopes.Take(2).Select(o => o.AuthorizationScopeResourceActions.Single().Resources));
			Assert.Empty(added.AuthorizationScopeResourceActions);

			var users = await portal.AuthorizationScopeUserManager.GetItemsByUserIdAsync("carol");
			// Loads the scope of each of carol's user rows, so each user row leads back to its own
			// scope.
			await portal.AuthorizationScopeUserManager.LoadAuthorizationScopesAsync(users, false, false, null, null);
			Assert.Equal(new[] { "North", "South" }, users.Select(o => o.AuthorizationScope.Name));
		}

		private static async Task CreateReadUpdateAndDeleteAsync()
		{
			var scopes = SystemContext.Current.DataPortal.AuthorizationScopeManager;
			var scope = new AuthorizationScope(true, DataRowState.Added)
			{
				Name = "Sales",
				AuthorizationScopeResourceActions = new AuthorizationScopeResourceActionCollection
				{
					new AuthorizationScopeResourceAction(true, DataRowState.Added) { Resources = "Orders", Actions = "Read", AuthorizationScopeResourceActionClaims = new AuthorizationScopeResourceActionClaimCollection { new AuthorizationScopeResourceActionClaim(true, DataRowState.Added) { ClaimType = "role", Value = "admin" } } }
				},
				AuthorizationScopeResourceItems = new AuthorizationScopeResourceItemCollection
				{
					new AuthorizationScopeResourceItem(true, DataRowState.Added) { Resource = "Orders", ResourceItemId = "42", AuthorizationScopeResourceItemClaims = new AuthorizationScopeResourceItemClaimCollection { new AuthorizationScopeResourceItemClaim(true, DataRowState.Added) { ClaimType = "sub", Value = "alice" } } }
				},
				AuthorizationScopeUsers = new AuthorizationScopeUserCollection { new AuthorizationScopeUser(true, DataRowState.Added) { UserId = "alice" } }
			};

			// Create: the whole tree is stored, and the new keys come back into the rows that were sent.
			Assert.Same(scope, await scopes.SaveItemAsync(scope));
			// Value throws when the save assigned no key, so this line also checks that the key
			// came back into the object that was sent.
			var id = scope.AuthorizationScopeId.Value;
			var action = scope.AuthorizationScopeResourceActions.Single();
			// The child row takes its parent's new key and is marked Unchanged after the save.
			Assert.Equal((id, DataRowState.Unchanged), (action.AuthorizationScopeId, action.DataRowContext.DataRowState));
			// The claim's foreign key matches the new key of its resource action, so keys flow
			// down the tree in one save.
			Assert.Equal(action.AuthorizationScopeResourceActionId, action.AuthorizationScopeResourceActionClaims.Single().AuthorizationScopeResourceActionId);
			Assert.NotNull(scope.AuthorizationScopeResourceItems.Single().AuthorizationScopeResourceItemClaims.Single().AuthorizationScopeResourceItemClaimId);
			Assert.Equal(id, scope.AuthorizationScopeUsers.Single().AuthorizationScopeId);

			// Read: the scope with all its rows, the users limited to the count asked for.
			var read = await scopes.GetItemAllIncludedAsync(1, id, 100, 1);
			Assert.Equal(("Sales", "Read", "admin"), (read.Name, read.AuthorizationScopeResourceActions.Single().Actions, read.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims.Single().Value));
			Assert.Equal(("42", "alice", "alice"), (read.AuthorizationScopeResourceItems.Single().ResourceItemId, read.AuthorizationScopeResourceItems[0].AuthorizationScopeResourceItemClaims.Single().Value, read.AuthorizationScopeUsers.Single().UserId));
			// Exports are read as an empty collection rather than null.
			Assert.Empty(read.AuthorizationScopeExports);

			// Update: a changed claim, a new user and a deleted resource item, in one save.
			var claim = read.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims[0];
			claim.Value = "owner";
			// Marks the row Modified alongside the new value; rows read from storage come back
			// Unchanged, as the create step showed for saved rows.
			claim.SetDataRowContext(null, DataRowState.Modified);
			read.AuthorizationScopeUsers.Add(new AuthorizationScopeUser(true, DataRowState.Added) { UserId = "bob" });
			// The key is recorded while the row is still in the collection, since GetKey needs the
			// row; Clear then empties it, and the save deletes by the recorded keys, as the empty
			// items below show.
			read.AuthorizationScopeResourceItems.DeletedItemKeys.Add(SystemContext.Current.EntityFacade.AuthorizationScopeResourceItemManager.GetKey(read.AuthorizationScopeResourceItems[0]));
			read.AuthorizationScopeResourceItems.Clear();
			await scopes.SaveItemAsync(read);
			// Read again so the checks see what storage holds rather than the edited objects.
			read = await scopes.GetItemAllIncludedAsync(1, id, 100, 100);
			Assert.Equal("owner", read.AuthorizationScopeResourceActions[0].AuthorizationScopeResourceActionClaims.Single().Value);
			Assert.Empty(read.AuthorizationScopeResourceItems);
			// The new user bob comes before alice in this listing.
			Assert.Equal(new[] { "bob", "alice" }, (await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetUsersAsync(null, new[] { id }, null, null, true)).Select(o => o.UserId));
			// Deleting by user id removes bob's one row and leaves alice's row, checked next.
			Assert.Equal(1, await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.DeleteItemsByUserIdAsync("bob"));
			Assert.Equal(id, (await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetItemsByUserIdAsync("alice")).Single().AuthorizationScopeId);

			// Delete: the scope goes with its rows.
			Assert.Equal(1, await scopes.DeleteItemByPrimaryKeyAsync(1, id));
			// A scope that no longer exists is read as null, not as an exception.
			Assert.Null(await scopes.GetItemAllIncludedAsync(1, id, 100, 100));
			Assert.Empty(await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetItemsByUserIdAsync("alice"));
			// Checks the whole store, so it relies on no other scope with resource actions being
			// stored there.
			Assert.Empty(await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.GetItemsAsync());
		}
	}
}
