/*
 * Checks how an authorization provider loaded from one scope answers requests made the way a
 * client's authorize command makes them, and how a scope is exported. NewScope builds the shared
 * fixture, NewProvider loads it with or without its items and users, and IsAuthorizedAsync turns a
 * "user" or "user:role" string into a principal and asks Zendenia.Security.AuthorizationManager.
 * The first test changes the scope after the provider was loaded and sees different answers, so
 * the provider's decisions follow later changes to the scope object it was given. The second test
 * reads what was left out through the data portal of a master server connection, which it always
 * resets. The third writes exports into a temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Xunit;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Net.Services.V1;
using Zendenia.AuthorizationManager.Workflow;
using Zendenia.Data;
using AuthorizationProvider = Zendenia.AuthorizationManager.Security.AuthorizationProvider;
using SecurityClaim = Zendenia.Security.Claim;
using SecurityClaimCollection = Zendenia.Security.ClaimCollection;

namespace Zendenia.AuthorizationManager.Tests
{
	/// <summary>
	/// The decisions of a scope's authorization provider, as the client's authorize test asks for
	/// them, and the exports of a scope.
	/// </summary>
	[Collection("Master server connection")]
	public class AuthorizationProviderTests
	{
		/// <summary>
		/// Orders: GetItems and UpdateItems for role clerk, DeleteItems for all but guests, item 42
		/// editable by role clerk; Reports queried by all. The scope gives alice the role clerk;
		/// bob is inactive.
		/// </summary>
		private static AuthorizationScope NewScope()
		{
			// Serialized into the text that a scope user's UserClaims holds; alice and bob get the
			// same clerk role, so only IsActive tells them apart in the tests.
			var clerk = SecurityClaimCollection.Serialize(new SecurityClaimCollection { { "role", "clerk" } });
			// Actions that no rule names fall to Deny, while items without a rule of their own
			// fall to Admin; the tests below rely on both defaults.
			return new AuthorizationScope(true, DataRowState.Added)
			{
				Name = "Sales", IsEnabled = true, DefaultResourceActionAccessLevel = AuthorizationScopeAccessLevel.Deny, DefaultResourceItemAccessLevel = AuthorizationScopeAccessLevel.Admin,
				AuthorizationScopeResourceActions = new AuthorizationScopeResourceActionCollection
				{
					new AuthorizationScopeResourceAction(true, DataRowState.Added) { IsEnabled = true, Resources = "Orders", Actions = "GetItems, UpdateItems", AccessLevel = ResourceAccessLevel.IncludeEnumerated,
						AuthorizationScopeResourceActionClaims = new AuthorizationScopeResourceActionClaimCollection { new AuthorizationScopeResourceActionClaim(true, DataRowState.Added) { IsEnabled = true, ClaimType = "role", Value = "clerk" } } },
					new AuthorizationScopeResourceAction(true, DataRowState.Added) { IsEnabled = true, Resources = "Orders", Actions = "DeleteItems", AccessLevel = ResourceAccessLevel.ExcludeEnumerated, ValidForResourceActionItems = true,
						AuthorizationScopeResourceActionClaims = new AuthorizationScopeResourceActionClaimCollection { new AuthorizationScopeResourceActionClaim(true, DataRowState.Added) { IsEnabled = true, ClaimType = "role", ComparisonOperator = ComparisonOperator.In, Value = "guest, intern" } } },
					new AuthorizationScopeResourceAction(true, DataRowState.Added) { IsEnabled = true, Resources = "Reports", AccessLevel = ResourceAccessLevel.Query },
				},
				AuthorizationScopeResourceItems = new AuthorizationScopeResourceItemCollection
				{
					new AuthorizationScopeResourceItem(true, DataRowState.Added) { IsEnabled = true, Resource = "Orders", ResourceItemId = "42", AccessLevel = ResourceAccessLevel.Editable,
						AuthorizationScopeResourceItemClaims = new AuthorizationScopeResourceItemClaimCollection { new AuthorizationScopeResourceItemClaim(true, DataRowState.Added) { IsEnabled = true, ClaimType = "role", Value = "clerk" } } },
				},
				AuthorizationScopeUsers = new AuthorizationScopeUserCollection
				{
					new AuthorizationScopeUser(true, DataRowState.Added) { UserId = "alice", IsActive = true, UserClaims = clerk },
					new AuthorizationScopeUser(true, DataRowState.Added) { UserId = "bob", IsActive = false, UserClaims = clerk },
				}
			};
		}

		/// <summary>
		/// The same flag goes into both of the loader's flags: true when the scope carries its
		/// items and users, false when the provider must read them through the data portal, as in
		/// the second test.
		/// </summary>
		private static AuthorizationProvider NewProvider(IAuthorizationScope scope, bool included)
		{
			var provider = new AuthorizationProvider();
			provider.LoadFromAuthorizationScope(scope, included, included);
			return provider;
		}

		/// <summary>
		/// Asks as AuthorizeUserCommand does: "user" or "user:role", or null for no user.
		/// </summary>
		private static Task<bool> IsAuthorizedAsync(AuthorizationProvider provider, string user, string resource, string action, string resourceItemId = null)
		{
			// The part before the colon is the name, so "carol:clerk" gives the name carol and one
			// role claim clerk; a null user gives a nameless, unauthenticated identity with no
			// claims.
			var name = user?.Split(':')[0];
			var identity = new Zendenia.Security.CustomIdentity { Name = name, IsAuthenticated = name != null };
			if (user != null && user.Contains(":"))
				identity.AddClaim(new SecurityClaim { ClaimType = "role", Value = user.Split(':')[1] });
			var manager = new Zendenia.Security.AuthorizationManager(provider);
			var principal = new Zendenia.Security.CustomPrincipal(identity);
			// Uses the overload with an item id only when one is given, so the same helper asks
			// both action questions and item questions.
			return resourceItemId == null ? manager.IsAuthorizedAsync(principal, resource, action, null) : manager.IsAuthorizedAsync(principal, resource, action, null, resourceItemId);
		}

		[Fact]
		public async Task ResourceActionsDecideByTheirAccessLevelAndTheClaimsOfThePrincipalAndOfItsScopeUser()
		{
			var scope = NewScope();
			var provider = NewProvider(scope, true);

			// The role comes from the scope's active user or from the principal itself.
			Assert.True(await IsAuthorizedAsync(provider, "alice", "Orders", "GetItems"));
			// bob holds the clerk role in the scope but is inactive, so his scope claims are not
			// counted and GetItems is denied.
			Assert.False(await IsAuthorizedAsync(provider, "bob", "Orders", "GetItems"));
			Assert.True(await IsAuthorizedAsync(provider, "carol:clerk", "Orders", "UpdateItems"));
			// An ExcludeEnumerated rule with the In operator denies the roles it lists: guest is
			// in "guest, intern" and is refused, while admin is not in the list and is allowed.
			Assert.False(await IsAuthorizedAsync(provider, "carol:guest", "Orders", "DeleteItems"));
			Assert.True(await IsAuthorizedAsync(provider, "carol:admin", "Orders", "DeleteItems"));
			// Query grants the query operations only; what no rule names takes the default Deny.
			Assert.True(await IsAuthorizedAsync(provider, null, "Reports", "GetItems"));
			Assert.False(await IsAuthorizedAsync(provider, null, "Reports", "UpdateItems"));
			// Invoices is named by no rule, so it falls to the scope's default Deny, even for
			// alice.
			Assert.False(await IsAuthorizedAsync(provider, "alice", "Invoices", "GetItems"));
			var system = await new Zendenia.Security.AuthorizationManager(provider).GetSystemResourceItemsAsync();
			// System resource items are keyed by resource and action joined with a dot;
			// Orders.GetItems, which a claim rule guards, reports Protected.
			Assert.Equal(new[] { "Protected", "None" }, new[] { "Orders.GetItems", "" }.Select(o => system[o].AccessLevel.ToString()));

			// An active user is required; a disabled scope grants nothing.
			scope.RequireActiveUser = true;
			// Once an active user is required, a request with no user and carol, who is not a
			// scope user, are both refused, even where the rule asks for no claims or carol holds
			// the claim.
			Assert.False(await IsAuthorizedAsync(provider, null, "Reports", "GetItems"));
			Assert.False(await IsAuthorizedAsync(provider, "carol:clerk", "Orders", "GetItems"));
			Assert.True(await IsAuthorizedAsync(provider, "alice", "Reports", "GetItems"));
			// A disabled scope refuses even alice on a rule that granted her access a moment
			// before.
			scope.IsEnabled = false;
			Assert.False(await IsAuthorizedAsync(provider, "alice", "Reports", "GetItems"));
		}

		[Fact]
		public async Task AResourceItemIsDecidedByItsRuleElseByThePolicyAndWhatIsNotIncludedIsReadThroughTheDataPortal()
		{
			// Points the shared master server connection at a local SQL Server store; the finally
			// block clears it again so the other tests in the collection do not inherit it.
			var connection = new ServerConnection { Name = "Authorize", ConnectionTypeId = ConnectionType.Local, Provider = "System.Data.SqlClient", ServerAddress = "localhost", DataSource = "Authorize" };
			SystemContext.Current.DataPortalStrategyFacade.MasterServerConnection = SystemContext.Current.GetServerConnection(connection);
			try
			{
				// Saves the scope so that storage holds its items and users, then removes both
				// from the object and loads the provider with false, so item 42's rule and alice's
				// role can only come from the data portal.
				var scope = await SystemContext.Current.DataPortal.AuthorizationScopeManager.SaveItemAsync(NewScope());
				scope.AuthorizationScopeResourceItems = null;
				scope.AuthorizationScopeUsers = null;
				var provider = NewProvider(scope, false);

				// alice gets the clerk role from the stored scope user, and item 42's own rule
				// grants Editable to that role.
				Assert.True(await IsAuthorizedAsync(provider, "alice", "Orders", "UpdateItems", "42"));
				// dave holds no role, so item 42's rule does not match him.
				Assert.False(await IsAuthorizedAsync(provider, "dave", "Orders", "UpdateItems", "42"));
				// Without a rule of its own, an item takes the actions valid for items, else the default Admin.
				Assert.False(await IsAuthorizedAsync(provider, "carol:guest", "Orders", "DeleteItems", "7"));
				// No rule valid for items covers UpdateItems, so item 7 takes the default Admin
				// and dave is allowed, though the UpdateItems action rule needs clerk.
				Assert.True(await IsAuthorizedAsync(provider, "dave", "Orders", "UpdateItems", "7"));
				// Changing the item policy after the provider was loaded turns the same request
				// into a refusal.
				scope.ResourceItemPolicyId = ResourceItemActionPolicy.Deny;
				Assert.False(await IsAuthorizedAsync(provider, "dave", "Orders", "UpdateItems", "7"));
			}
			finally
			{
				SystemContext.Current.DataPortalStrategyFacade.MasterServerConnection = null;
			}
		}

		[Fact]
		public async Task AScopeIsExportedIntoAnXmlNodeAsAWholeFileAndAsJsonThatLoadsAgain()
		{
			// A unique folder per run, so exports of earlier or parallel runs cannot be read back
			// by mistake.
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			var configFile = Path.Combine(folder, "app.config");
			File.WriteAllText(configFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n    <add key=\"AuthorizationScope\" value=\"\" />\n  </appSettings>\n</configuration>");
			// The XPath selects the value attribute of the AuthorizationScope entry, which the
			// export fills and the test reads back.
			var node = "/configuration/appSettings/add[@key='AuthorizationScope']/@value";
			var scope = NewScope();

			// The assertions below show what this call writes: the scope's name, its three
			// resource actions and its users, but no resource items.
			await ExportWorkItemProvider.ExecuteAsync(configFile, node, scope, false, true);
			var document = new XmlDocument();
			document.Load(configFile);
			var exported = Zendenia.Serialization.SerializerManager.Current.Deserialize<AuthorizationScope>(document.SelectSingleNode(node).Value);
			Assert.Equal(("Sales", 3, null, "alice"), (exported.Name, exported.AuthorizationScopeResourceActions.Count, exported.AuthorizationScopeResourceItems, exported.AuthorizationScopeUsers[0].UserId));
			// A node path that selects nothing makes the export throw InvalidOperationException.
			await Assert.ThrowsAsync<InvalidOperationException>(() => ExportWorkItemProvider.ExecuteAsync(configFile, "/configuration/missing", scope, false, false));

			var jsonFile = Path.Combine(folder, "scope.json");
			// The file export keeps the resource items and leaves the users out, the reverse of
			// the node export above.
			await ExportWorkItemProvider.ExecuteAsync(jsonFile, scope, true, false);
			exported = Zendenia.Serialization.SerializerManager.Current.Deserialize<AuthorizationScope>(File.ReadAllText(jsonFile));
			Assert.Equal(("42", null), (exported.AuthorizationScopeResourceItems.Single().ResourceItemId, exported.AuthorizationScopeUsers));
			// A newline in the file shows the JSON is written across several lines.
			Assert.Contains("\n", File.ReadAllText(jsonFile));

			// The JSON content holds what a provider needs to decide as the scope itself does.
			var content = ExportWorkItemProvider.GetJsonContent(scope, true, true, false);
			Assert.DoesNotContain("DataRowContext", content);
			var provider = NewProvider(Zendenia.Serialization.SerializerManager.Current.Deserialize<AuthorizationScope>(content), true);
			Assert.True(await IsAuthorizedAsync(provider, "alice", "Orders", "UpdateItems", "42"));
			Assert.False(await IsAuthorizedAsync(provider, "bob", "Orders", "UpdateItems", "42"));
			Directory.Delete(folder, true);
		}
	}
}
