/*
 * Checks the authorization manager with two providers. The public provider either refuses or alone
 * allows the items in its list, depending on its list policy. The identity provider opens
 * protected items to authenticated users and runs validators on the async path, passing their
 * claims to the principal and their parameters to the data portal context. The last tests set the
 * thread principal and add, find and remove claims through ClaimManager on two kinds of identity.
 */
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.Security.Tests
{
	public class AuthorizationTests
	{
		/// <summary>
		/// Returns whatever Result holds and counts calls, so the test can tell when a cached
		/// result was used instead.
		/// </summary>
		private sealed class Validator : IIdentityValidator
		{
			public IdentityValidationResult Result { get; set; }
			public int Calls { get; private set; }

			public Task<IdentityValidationResult> ValidateAsync(IIdentity identity)
			{
				this.Calls++;
				return Task.FromResult(this.Result);
			}
		}

		private static IPrincipal User(string name)
		{
			// A null name gives an unauthenticated identity.
			return new CustomPrincipal(new CustomIdentity { Name = name, IsAuthenticated = name != null });
		}

		[Fact]
		public void PublicProviderRefusesOnlyWhatItsListPolicyRefuses()
		{
			var provider = new PublicAuthorizationProvider();
			provider.ResourceItems.Add("Order", "DeleteItems");
			var manager = new AuthorizationManager(provider);
			var items = ResourceItemCollection.CreateResourceItems(new[] { "Order" }, new[] { "GetItems" });

			// Under the default list policy an unlisted item is allowed and marked Public.
			Assert.True(manager.IsAuthorized(User(null), items));
			Assert.Equal(ResourceItemAccessLevel.Public, Assert.Single(items).AccessLevel);
			Assert.Throws<UnauthorizedException>(() => manager.EnsureIsAuthorized(User(null), "Order", "DeleteItems"));

			// Include reverses the list: only listed items are allowed.
			provider.ResourceItemListPolicy = ResourceItemListPolicy.Include;
			Assert.True(manager.IsAuthorized(User(null), "Order", "DeleteItems"));
			Assert.False(manager.IsAuthorized(User(null), "Order", "GetItems"));
		}

		[Fact]
		public void IdentityProviderOpensProtectedItemsToSignedInUsersOnly()
		{
			var provider = new IdentityAuthorizationProvider();
			// This pair stays open to anonymous users even though every other item needs sign-in.
			provider.UnprotectedResourceItems.Add("Home", "Index");
			var manager = new AuthorizationManager(provider);

			Assert.False(manager.IsAuthorized(User(null), "Order", "GetItems"));
			Assert.True(manager.IsAuthorized(User("ann"), "Order", "GetItems"));
			Assert.True(manager.IsAuthorized(User(null), "Home", "Index"));
		}

		[Fact]
		public async Task ValidatorsDecideOnTheAsyncPathAndHandOnClaimsAndParameters()
		{
			var validator = new Validator();
			var provider = new IdentityAuthorizationProvider();
			provider.Validators.Add(validator);
			// Only Valid results are cached, which the call count below depends on.
			provider.Validators.ValidationResultCachePolicy = IdentityValidationResultCachePolicy.Valid;
			var manager = new AuthorizationManager(provider);
			var valid = new IdentityValidationResult { IdentityStatus = IdentityStatus.Valid, Claims = new ClaimCollection(), ObjectParameters = new ObjectParameterCollection() };
			valid.Claims.Add("role", "admin");
			valid.ObjectParameters.Add("TenantId", 7);
			validator.Result = valid;
			var ann = User("ann");
			// This context is built without a principal, so the thread principal is set to the
			// signed-in user for the call and restored afterwards.
			var context = DataPortalManager.NewContext("Order", "Execute", null, new CommandCriteria());

			var previous = Thread.CurrentPrincipal;
			Thread.CurrentPrincipal = ann;
			try
			{
				Assert.True((await manager.EnsureIsAuthorizedAsync(context)).IsAuthorized);
			}
			finally
			{
				Thread.CurrentPrincipal = previous;
			}
			// The validator's parameter reaches the context, and its role claim reaches the
			// principal.
			Assert.Equal(7, context.ObjectParameters.FindObjectParameter("TenantId").Value);
			Assert.True(ann.IsInRole("admin"));

			validator.Result = new IdentityValidationResult { IdentityStatus = IdentityStatus.Unauthorized, ReasonPhrase = "E-mail not verified" };
			var error = await Assert.ThrowsAsync<UnauthorizedException>(() => manager.EnsureIsAuthorizedAsync(User("bob"), "Order", "GetItems", null));
			// The validator's ReasonPhrase becomes the exception message.
			Assert.Equal("E-mail not verified", error.Message);
			Assert.False(await manager.IsAuthorizedAsync(User("bob"), "Order", "GetItems", null));
			Assert.True(await manager.IsAuthorizedAsync(ann, "Order", "GetItems", null));
			// Counted calls: the first user through the context (1), the second user's refusal
			// (2), and the second user again, since refusals are not cached (3). The first user's
			// second check is served from the cache.
			Assert.Equal(3, validator.Calls);
			// An identity that fails validation gets no protected items.
			Assert.DoesNotContain(await manager.GetResourceItemsAsync(User("bob")), o => o.AccessLevel == ResourceItemAccessLevel.Protected);
			Assert.Contains(await manager.GetResourceItemsAsync(ann), o => o.AccessLevel == ResourceItemAccessLevel.Protected);
		}

		[Fact]
		public void InitializeCurrentPrincipalGivesTheThreadAnAuthenticatedPrincipalWithTheClaims()
		{
			// An empty name makes the GenericIdentity unauthenticated, so the assertion below
			// shows the manager put in a new principal.
			Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(""), new string[0]);

			SystemContext.Current.PrincipalManager.InitializeCurrentPrincipal("local", new[] { new Claim { ClaimType = "role", Value = "admin" } });

			var identity = Thread.CurrentPrincipal.Identity;
			Assert.Equal(("local", true), (identity.Name, identity.IsAuthenticated));
			Assert.True(SystemContext.Current.PrincipalManager.PrincipalHasClaim(Thread.CurrentPrincipal, "role", "admin"));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ClaimsAreAddedFoundAndRemovedOnAnIdentity(bool claimsIdentity)
		{
			// The same steps run on a ClaimsIdentity and on a CustomIdentity.
			var identity = claimsIdentity ? new ClaimsIdentity("Bearer") : (IIdentity)new CustomIdentity { IsAuthenticated = true };
			var manager = SystemContext.Current.ClaimManager;

			manager.AddClaims(identity, new[] { new Claim { ClaimType = "role", Value = "admin" }, new Claim { ClaimType = "role", Value = "user" } });
			manager.AddClaim(identity, new Claim { ClaimType = "sub", Value = "42" });
			manager.AddClaim(identity, new Claim { ClaimType = "name", Value = "Ann" });

			// GetIdentityName returns the subject id "42", not the name claim.
			Assert.Equal(("Ann", "42", "42"), (manager.FindName(identity), manager.FindSubjectId(identity), SystemContext.Current.PrincipalManager.GetIdentityName(identity)));
			Assert.Equal(2, manager.FindClaims(identity, "role").Count);
			// Removal matches the value without regard to case, so "USER" removes "user".
			Assert.True(manager.RemoveClaim(identity, new Claim { ClaimType = "role", Value = "USER" }));
			Assert.False(manager.HasClaim(identity, "role", "user"));
			Assert.True(manager.HasClaim(identity, "role", "admin"));
			// Removes every claim of the listed types, leaving only the name claim.
			manager.RemoveClaims(identity, new[] { "role", "sub" });
			Assert.Equal("Ann", Assert.Single(manager.FindClaims(identity)).Value);
			// Passing all found claims removes them all.
			manager.RemoveClaims(identity, manager.FindClaims(identity));
			Assert.Empty(manager.FindClaims(identity));
			manager.AddClaim(identity, new Claim { ClaimType = "name", Value = "Ann" });
			manager.ClearClaims(identity);
			Assert.Empty(manager.FindClaims(identity));
		}
	}
}
