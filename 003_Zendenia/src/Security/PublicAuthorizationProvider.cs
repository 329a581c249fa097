/*
 * Decides access from resource lists rather than from who the user is, while still running
 * identity validators and attaching their claims to the principal. A request counts as protected
 * unless its items match UnprotectedResourceItems. A protected request is checked against
 * ResourceItems under ResourceItemListPolicy, stamped with the default access level and passed to
 * the collection's IsAuthorized. The synchronous path skips validators and passes a null result,
 * which AuthorizeProtected lets through. Listing methods build their collections through
 * AddResourceItems, and the virtual protected members are where a subclass changes these rules.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// Uses no authorization. The application is free for anybody to use
	/// </summary>
	public class PublicAuthorizationProvider : Zendenia.Security.IAuthorizationProvider, Zendenia.Security.IUserProvider
	{
		// Public

		public IdentityValidatorCollection Validators { get; private set; }
		/// <summary>
		/// A request item that matches one of these by resource and action, plus sub-action when it
		/// has one, is not treated as protected.
		/// </summary>
		public ResourceItemCollection UnprotectedResourceItems { get; private set; }
		/// <summary>
		/// How these are read depends on ResourceItemListPolicy: under Exclude a match makes a
		/// request item invalid, under any other policy the lack of a match does.
		/// </summary>
		public ResourceItemCollection ResourceItems { get; private set; }
		public ResourceItemListPolicy ResourceItemListPolicy { get; set; }

		public PublicAuthorizationProvider()
		{
			this.Validators = new IdentityValidatorCollection();
			this.UnprotectedResourceItems = new ResourceItemCollection();
			this.ResourceItems = new ResourceItemCollection();
			this.ResourceItemListPolicy = ResourceItemListPolicy.Exclude;
		}

		public virtual AuthorizeResult GetAuthorizeResult(IPrincipal principal, ResourceItemCollection items)
		{
			if (items == null)
				throw new ArgumentNullException(nameof(items));

			// No validators run here, so the null result passes AuthorizeProtected and the outcome
			// rests on the resource lists alone; no reason phrase can be recorded either.
			return new AuthorizeResult { ValidationResult = null, IsAuthorized = this.IsValid(principal, items, null) };
		}
		public virtual async Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, ResourceItemCollection items)
		{
			if (items == null)
				throw new ArgumentNullException("items");

			var result = await this.Validators.GetValidationResultAsync(principal);
			// Claims are attached before IsValid runs, so checks in it that read the principal
			// already see them.
			this.AddClaimsToPrincipal(principal, result.Claims);
			return new AuthorizeResult
			{
				ValidationResult = result,
				IsAuthorized = this.IsValid(principal, items, result)
			};
		}
		public virtual Task<ResourceItemCollection> GetSystemResourceItemsAsync()
		{
			var items = new ResourceItemCollection();
			this.AddResourceItems(items, true);
			return Task.FromResult(items);
		}
		public virtual async Task<ResourceItemCollection> GetResourceItemsAsync(IPrincipal principal)
		{
			var validationResult = await this.Validators.GetValidationResultAsync(principal);
			this.AddClaimsToPrincipal(principal, validationResult.Claims);
			var items = new ResourceItemCollection();
			// Protected items are granted only when both checks pass; a failed validation result
			// keeps protected items out of the list.
			var authorizeProtected = this.AuthorizeProtected(validationResult) && this.AuthorizeProtected(principal);
			this.AddResourceItems(items, authorizeProtected);
			return items;
		}
		public virtual async Task<UserItem> GetUserItemAsync(IIdentity identity)
		{
			var name = SystemContext.Current.PrincipalManager.GetIdentityName(identity);
			// A failing validator shows up as the user item's status and reason phrase rather than
			// as an exception.
			var validationResult = await this.Validators.GetValidationResultAsync(identity);
			var item = new UserItem
			{
				Name = name,
				Context = null,
				CreatedTime = DateTime.UtcNow,
				UpdatedTime = DateTime.UtcNow,
				UserStatus = validationResult.IdentityStatus,
				UserStatusReasonPhrase = validationResult.ReasonPhrase
			};
			item.Claims.AddRange(validationResult.Claims);
			return item;
		}
		public virtual Task<UserItem> SaveUserItemAsync(UserItem item)
		{
			// Nothing is stored; the same item is handed back unchanged.
			return Task.FromResult(item);
		}
		public override string ToString()
		{
			return "AuthorizationProvider - Public";
		}

		// Protected

		protected virtual ResourceItemAccessLevel DefaultResourceItemAccessLevel
		{
			get { return ResourceItemAccessLevel.Public; }
		}
		protected virtual string DefaultResourceItemDescription
		{
			get { return null; }
		}

		protected virtual void AddClaimsToPrincipal(IPrincipal principal, IEnumerable<Claim> claims)
		{
			if (principal == null)
				return;

			// The marker claim makes this run once per identity: later calls return here, so
			// claims from later validations are not added again. The marker is added first, and
			// also when claims is null.
			var hasClaims = SystemContext.Current.ClaimManager.HasClaim(principal.Identity, HasApplicationClaims, "1");
			if (hasClaims)
				return;

			var hasClaimsClaim = new Zendenia.Security.Claim { ClaimType = HasApplicationClaims, Value = "1" };
			SystemContext.Current.ClaimManager.AddClaim(principal.Identity, hasClaimsClaim);
			if (claims != null)
				SystemContext.Current.ClaimManager.AddClaims(principal.Identity, claims);
		}
		protected virtual void AddResourceItems(ResourceItemCollection items, bool authorizeProtected)
		{
			// Exception handling

			if (items == null)
				throw new ArgumentNullException("items");

			// Execution

			items.AddRange(this.UnprotectedResourceItems, ResourceItemAccessLevel.Public, null);

			// Unprotected items are always listed as Public. Under Exclude the configured items
			// are listed with None; under any other policy they carry the default level and an
			// entry with no resource is added at None after them.
			var policy = this.ResourceItemListPolicy;
			if (policy == ResourceItemListPolicy.Exclude)
				items.AddRange(this.ResourceItems, ResourceItemAccessLevel.None, null);
			else
			{
				items.AddRange(this.ResourceItems, this.DefaultResourceItemAccessLevel, this.DefaultResourceItemDescription);
				items.Add(null, null, null, null, null, ResourceItemAccessLevel.None);
			}

			// When protected items are granted, an entry with no resource at the default level is
			// added unless the list already holds an exact match for a null resource.
			if (authorizeProtected)
			{
				if (!items.ContainsAnyWithExactMatch(null))
					items.Add(null, null, null, null, this.DefaultResourceItemDescription, this.DefaultResourceItemAccessLevel);
			}
		}
		/// <summary>
		/// A missing result, a Valid or a NotApplied status grants protected items; any failed
		/// status returns false here.
		/// </summary>
		protected virtual bool AuthorizeProtected(IdentityValidationResult item)
		{
			if (item == null)
				return true;

			if (item.IdentityStatus == IdentityStatus.Valid || item.IdentityStatus == IdentityStatus.NotApplied)
				return true;

			return false;
		}
		protected virtual bool AuthorizeProtected(IPrincipal principal)
		{
			return true;
		}
		protected virtual bool IsProtected(IPrincipal principal, IdentityValidationResult userValidationResult, ResourceItem item)
		{
			// A null item counts as protected, so it still goes through the invalid and
			// authorization checks.
			if (item == null)
				return true;

			// An item with a sub-action needs an unprotected entry matching all three parts; one
			// without matches on resource and action only.
			if (!string.IsNullOrWhiteSpace(item.SubAction))
			{
				if (this.UnprotectedResourceItems.ContainsAnyWithExactMatch(item.Resource, item.Action, item.SubAction))
					return false;
			}
			else
			{
				if (this.UnprotectedResourceItems.ContainsAnyWithExactMatch(item.Resource, item.Action))
					return false;
			}

			return true;
		}
		protected virtual bool IsProtected(IPrincipal principal, IdentityValidationResult userValidationResult, ResourceItemCollection items)
		{
			// A null or empty request counts as protected; otherwise a single protected item makes
			// the whole request protected.
			if (items == null)
				return true;

			if (items.Count == 0)
				return true;

			foreach (var item in items)
			{
				if (this.IsProtected(principal, userValidationResult, item))
					return true;
			}

			return false;
		}
		protected virtual bool IsInvalid(IPrincipal principal, IdentityValidationResult userValidationResult, ResourceItem item)
		{
			if (item == null)
				return false;

			var policy = this.ResourceItemListPolicy;
			// Example: with ResourceItems holding Orders.Delete, a request for Orders.Delete is
			// invalid under Exclude, while under any other policy a request for Orders.Read is
			// invalid because it is not listed.
			if (policy == ResourceItemListPolicy.Exclude)
			{
				if (!string.IsNullOrWhiteSpace(item.SubAction))
				{
					if (this.ResourceItems.ContainsAnyWithExactMatch(item.Resource, item.Action, item.SubAction))
						return true;
				}
				else
				{
					if (this.ResourceItems.ContainsAnyWithExactMatch(item.Resource, item.Action))
						return true;
				}
			}
			else
			{
				if (!string.IsNullOrWhiteSpace(item.SubAction))
				{
					if (!this.ResourceItems.ContainsAnyWithExactMatch(item.Resource, item.Action, item.SubAction))
						return true;
				}
				else
				{
					if (!this.ResourceItems.ContainsAnyWithExactMatch(item.Resource, item.Action))
						return true;
				}
			}

			return false;
		}
		protected virtual bool IsInvalid(IPrincipal principal, IdentityValidationResult userValidationResult, ResourceItemCollection items)
		{
			if (items == null)
				return false;

			if (items.Count == 0)
				return false;

			foreach (var item in items)
			{
				if (this.IsInvalid(principal, userValidationResult, item))
				{
					// The loop stops at the first invalid item, so the reason phrase names only
					// that one.
					this.SetReasonPhraseInvalid(userValidationResult, item);
					return true;
				}
			}

			return false;
		}
		protected virtual bool IsValid(IPrincipal principal, ResourceItemCollection resourceItems, IdentityValidationResult userValidationResult)
		{
			if (this.IsProtected(principal, userValidationResult, resourceItems))
			{
				if (this.IsInvalid(principal, userValidationResult, resourceItems))
					return false;

				// Items get the default access level before IsAuthorized is asked, and protected
				// access is allowed only when both AuthorizeProtected overloads pass.
				this.SetAccessLevel(resourceItems, principal, userValidationResult);
				var authorizeProtected = this.AuthorizeProtected(userValidationResult) && this.AuthorizeProtected(principal);
				return resourceItems == null || resourceItems.IsAuthorized(authorizeProtected);
			}

			// No item is protected, so all are marked Public and access is granted without
			// consulting ResourceItems or the validation result.
			this.SetAccessLevel(resourceItems, ResourceItemAccessLevel.Public);
			return true;
		}
		protected virtual void SetAccessLevel(ResourceItemCollection items, IPrincipal principal, IdentityValidationResult userValidationResult)
		{
			this.SetAccessLevel(items, this.DefaultResourceItemAccessLevel);
		}
		protected virtual void SetAccessLevel(ResourceItemCollection items, ResourceItemAccessLevel accessLevel)
		{
			if (items == null)
				return;

			items.SetAccessLevel(accessLevel);
		}
		protected virtual void SetReasonPhraseInvalid(IdentityValidationResult userValidationResult, ResourceItem item)
		{
			if (userValidationResult == null)
				return;

			if (item == null)
				return;

			// An existing reason, such as one set by a validator, is kept; otherwise an item with
			// resource Orders and action Delete gives "Orders.Delete is invalid".
			if (!string.IsNullOrWhiteSpace(userValidationResult.ReasonPhrase))
				return;

			userValidationResult.ReasonPhrase = $"{item} is invalid";
		}

		// Private

		private const string HasApplicationClaims = "zendenia:hasapplicationclaims";
	}
}
