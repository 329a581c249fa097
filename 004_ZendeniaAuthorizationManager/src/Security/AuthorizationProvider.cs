using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;
using Zendenia.Security;

namespace Zendenia.AuthorizationManager.Security
{
	/// <summary>
	/// Authorizes principals by the rules of one authorization scope. A request on a resource item
	/// (one with a resource item id) is decided by the enabled resource items of that resource and
	/// id that name its action; without one, ResourceItemPolicyId Deny refuses it, and
	/// MatchResourceId hands it to the resource actions that are valid for resource action items.
	/// Any other request is decided by the enabled resource actions that name its resource, action
	/// and sub-action. When several rules apply, all of them must grant; when none applies, the
	/// scope's default access level does. A disabled scope grants nothing, and one that requires
	/// an active user grants nothing to a principal that is not an active user of the scope.
	/// </summary>
	public class AuthorizationProvider : IAuthorizationProvider
	{
		#region Fields

		private bool _IncludeResourceItems;
		private bool _IncludeUserItems;

		#endregion
		#region Properties

		/// <summary>
		/// Gets the scope whose rules the provider applies.
		/// </summary>
		public IAuthorizationScope AuthorizationScope { get; private set; }

		#endregion
		#region Public Methods

		/// <summary>
		/// Applies the rules of the scope from now on. The resource actions are read from the scope
		/// itself; its resource items and users only when they are included, else the ones that a
		/// request needs are read through the data portal, from the server connection that the
		/// portal routes to.
		/// </summary>
		/// <param name="authorizationScope">The scope.</param>
		/// <param name="includeResourceItems">true when the scope holds all its resource items.</param>
		/// <param name="includeUserItems">true when the scope holds all its users.</param>
		public void LoadFromAuthorizationScope(IAuthorizationScope authorizationScope, bool includeResourceItems, bool includeUserItems)
		{
			if (authorizationScope == null)
				throw new ArgumentNullException(nameof(authorizationScope));

			this.AuthorizationScope = authorizationScope;
			_IncludeResourceItems = includeResourceItems;
			_IncludeUserItems = includeUserItems;
		}
		public AuthorizeResult GetAuthorizeResult(IPrincipal principal, ResourceItemCollection items)
		{
			return Task.Run(() => this.GetAuthorizeResultAsync(principal, items)).GetAwaiter().GetResult();
		}
		/// <summary>
		/// Sets each item to Public when the scope grants it and to None when not. The claims that
		/// the scope gives the user are checked along with the principal's own ones and are handed
		/// on in the validation result.
		/// </summary>
		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, ResourceItemCollection items)
		{
			if (items == null)
				throw new ArgumentNullException(nameof(items));

			var result = new IdentityValidationResult { IdentityStatus = IdentityStatus.Valid, Claims = new Zendenia.Security.ClaimCollection(), ObjectParameters = new ObjectParameterCollection() };
			var user = await this.GetUserAsync(principal).ConfigureAwait(false);
			if (user != null)
				result.Claims.AddRange(Zendenia.Security.ClaimCollection.Deserialize(user.UserClaims, new Zendenia.Security.ClaimCollection()));
			else if (this.GetAuthorizationScope().RequireActiveUser)
			{
				result.IdentityStatus = IdentityStatus.Unauthorized;
				result.ReasonPhrase = "The user is not an active user of the authorization scope";
			}

			var claims = new Zendenia.Security.ClaimCollection();
			if (principal?.Identity != null)
				claims.AddRange(Zendenia.SystemContext.Current.ClaimManager.FindClaims(principal.Identity));
			claims.AddRange(result.Claims);
			foreach (var item in items)
			{
				item.AccessLevel = result.IdentityStatus == IdentityStatus.Valid ? await this.GetAccessLevelAsync(item, claims).ConfigureAwait(false) : ResourceItemAccessLevel.None;
				if (item.AccessLevel == ResourceItemAccessLevel.None && string.IsNullOrWhiteSpace(result.ReasonPhrase))
					result.ReasonPhrase = $"{item} is not authorized";
			}
			return new AuthorizeResult { ValidationResult = result, IsAuthorized = items.IsAuthorized(false) };
		}
		/// <summary>
		/// Gives the items that the resource actions name, and the default item, at the level that
		/// they have for any principal: Public, None, or Protected when it depends on the claims
		/// or the user of the principal.
		/// </summary>
		public async Task<ResourceItemCollection> GetSystemResourceItemsAsync()
		{
			var items = this.GetResourceActionItems();
			foreach (var item in items)
			{
				item.AccessLevel = await this.GetAccessLevelAsync(item, null).ConfigureAwait(false);
				if (item.AccessLevel == ResourceItemAccessLevel.Public && this.AuthorizationScope.RequireActiveUser)
					item.AccessLevel = ResourceItemAccessLevel.Protected;
			}
			return items;
		}
		/// <summary>
		/// Gives the items that the resource actions name, and the default item, at the level that
		/// they have for the principal.
		/// </summary>
		public async Task<ResourceItemCollection> GetResourceItemsAsync(IPrincipal principal)
		{
			var items = this.GetResourceActionItems();
			await this.GetAuthorizeResultAsync(principal, items).ConfigureAwait(false);
			return items;
		}
		public override string ToString()
		{
			return "AuthorizationProvider - Authorization Scope";
		}

		#endregion
		#region Private Methods

		private IAuthorizationScope GetAuthorizationScope()
		{
			if (this.AuthorizationScope == null)
				throw new InvalidOperationException("No authorization scope is loaded.");
			return this.AuthorizationScope;
		}
		/// <summary>
		/// The active user of the scope whose identifier is the principal's identity name, or null.
		/// </summary>
		private async Task<IAuthorizationScopeUser> GetUserAsync(IPrincipal principal)
		{
			var scope = this.GetAuthorizationScope();
			var userId = Zendenia.SystemContext.Current.PrincipalManager.GetIdentityName(principal);
			if (string.IsNullOrWhiteSpace(userId))
				return null;

			IEnumerable<IAuthorizationScopeUser> users;
			if (_IncludeUserItems)
				users = scope.AuthorizationScopeUsers;
			else if (scope.AuthorizationScopeId.HasValue)
				users = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetUsersAsync(null, new[] { scope.AuthorizationScopeId.Value }, new[] { userId }, null, false).ConfigureAwait(false);
			else
				users = null;
			return users?.FirstOrDefault(o => o.IsActive && string.Equals(o.UserId, userId, StringComparison.OrdinalIgnoreCase));
		}
		/// <summary>
		/// The enabled resource items of the resource and resource item id.
		/// </summary>
		private async Task<IEnumerable<IAuthorizationScopeResourceItem>> FindResourceItemsAsync(string resource, string resourceItemId)
		{
			var scope = this.GetAuthorizationScope();
			IEnumerable<IAuthorizationScopeResourceItem> items;
			if (_IncludeResourceItems)
				items = scope.AuthorizationScopeResourceItems;
			else if (scope.AuthorizationScopeId.HasValue)
			{
				var criteria = CriteriaManager.NewFetchListCriteria<AuthorizationScopeResourceItemField, AuthorizationScopeResourceItemRelation>();
				criteria.Filter.AddFilterItem(AuthorizationScopeResourceItemField.AuthorizationScopeId, ComparisonOperator.Equal, scope.AuthorizationScopeId.Value);
				criteria.Filter.AddFilterItem(AuthorizationScopeResourceItemField.Resource, ComparisonOperator.Equal, resource);
				criteria.Filter.AddFilterItem(AuthorizationScopeResourceItemField.ResourceItemId, ComparisonOperator.Equal, resourceItemId);
				criteria.IncludedEntities.Add(AuthorizationScopeResourceItemRelation.AuthorizationScopeResourceItemClaims);
				items = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.GetItemsAsync(criteria).ConfigureAwait(false);
			}
			else
				items = null;
			return (items ?? Enumerable.Empty<IAuthorizationScopeResourceItem>()).Where(o => o.IsEnabled && IsEqual(o.Resource, resource) && IsEqual(o.ResourceItemId, resourceItemId));
		}
		/// <summary>
		/// Every combination of the resources, actions and sub-actions of the enabled resource
		/// actions, and the default item, which has no resource.
		/// </summary>
		private ResourceItemCollection GetResourceActionItems()
		{
			var items = new ResourceItemCollection();
			foreach (var resourceAction in this.GetAuthorizationScope().AuthorizationScopeResourceActions ?? Enumerable.Empty<IAuthorizationScopeResourceAction>())
			{
				if (resourceAction.IsEnabled)
					items.AddRange(ResourceItemCollection.CreateResourceItems(Split(resourceAction.Resources), Split(resourceAction.Actions), Split(resourceAction.SubActions)));
			}
			items.Add(null, null, null, null, null, ResourceItemAccessLevel.Unknown);
			return items;
		}
		/// <summary>
		/// The level of the request by the rules that apply to it; the claims are null when the
		/// level is asked for any principal.
		/// </summary>
		private async Task<ResourceItemAccessLevel> GetAccessLevelAsync(ResourceItem item, Zendenia.Security.ClaimCollection claims)
		{
			var scope = this.GetAuthorizationScope();
			if (!scope.IsEnabled)
				return ResourceItemAccessLevel.None;

			var isResourceItem = !string.IsNullOrWhiteSpace(item.ResourceItemId);
			if (isResourceItem)
			{
				var resourceItems = (await this.FindResourceItemsAsync(item.Resource, item.ResourceItemId).ConfigureAwait(false))
					.Where(o => Contains(o.Actions, item.Action) && Contains(o.SubActions, item.SubAction)).ToList();
				if (resourceItems.Count > 0)
					return resourceItems.Min(o => GetAccessLevel(o.AccessLevel, scope.DefaultResourceItemAccessLevel, item.Action, (o.AuthorizationScopeResourceItemClaims ?? Enumerable.Empty<IAuthorizationScopeResourceItemClaim>()).Where(c => c.IsEnabled).Select(c => (c.ClaimType, c.ComparisonOperator, c.Value)), claims));
				if (scope.ResourceItemPolicyId == ResourceItemActionPolicy.Deny)
					return ResourceItemAccessLevel.None;
			}

			var resourceActions = (scope.AuthorizationScopeResourceActions ?? Enumerable.Empty<IAuthorizationScopeResourceAction>())
				.Where(o => o.IsEnabled && (!isResourceItem || o.ValidForResourceActionItems) && Contains(o.Resources, item.Resource) && Contains(o.Actions, item.Action) && Contains(o.SubActions, item.SubAction)).ToList();
			if (resourceActions.Count > 0)
				return resourceActions.Min(o => GetAccessLevel(o.AccessLevel, scope.DefaultResourceActionAccessLevel, item.Action, (o.AuthorizationScopeResourceActionClaims ?? Enumerable.Empty<IAuthorizationScopeResourceActionClaim>()).Where(c => c.IsEnabled).Select(c => (c.ClaimType, c.ComparisonOperator, c.Value)), claims));
			return GetAccessLevel(ResourceAccessLevel.Default, isResourceItem ? scope.DefaultResourceItemAccessLevel : scope.DefaultResourceActionAccessLevel, item.Action, null, claims);
		}

		#endregion
		#region Private Static Methods

		/// <summary>
		/// Public when the rule grants the action, None when not, and Protected when that depends
		/// on the claims of a principal that is not known.
		/// </summary>
		private static ResourceItemAccessLevel GetAccessLevel(ResourceAccessLevel accessLevel, AuthorizationScopeAccessLevel defaultAccessLevel, string action, IEnumerable<(string ClaimType, ComparisonOperator ComparisonOperator, string Value)> ruleClaims, Zendenia.Security.ClaimCollection claims)
		{
			var hasClaims = ruleClaims != null && ruleClaims.Any();
			bool? claimIsMatch = null;
			if (hasClaims && claims != null)
				claimIsMatch = ruleClaims.Any(r => claims.Any(c => string.Equals(c.ClaimType, r.ClaimType, StringComparison.OrdinalIgnoreCase) && Compare(c.Value, r.ComparisonOperator, r.Value)));
			if (!hasClaims || claims != null)
				return IsGranted(accessLevel, defaultAccessLevel, action, claimIsMatch) ? ResourceItemAccessLevel.Public : ResourceItemAccessLevel.None;

			var grantedWithMatch = IsGranted(accessLevel, defaultAccessLevel, action, true);
			var grantedWithoutMatch = IsGranted(accessLevel, defaultAccessLevel, action, false);
			if (grantedWithMatch && grantedWithoutMatch)
				return ResourceItemAccessLevel.Public;
			return grantedWithMatch || grantedWithoutMatch ? ResourceItemAccessLevel.Protected : ResourceItemAccessLevel.None;
		}
		/// <summary>
		/// Default takes the scope's default level, Admin granting and Deny refusing; None and
		/// Disabled refuse; Query grants the query operations only; Editable grants when the
		/// principal matches one of the rule's claims or the rule has none, and VisibleEditable the
		/// query operations besides; IncludeEnumerated grants only when the principal matches one
		/// of the claims, and ExcludeEnumerated only when it matches none.
		/// </summary>
		/// <param name="claimIsMatch">null when the rule has no claims.</param>
		private static bool IsGranted(ResourceAccessLevel accessLevel, AuthorizationScopeAccessLevel defaultAccessLevel, string action, bool? claimIsMatch)
		{
			switch (accessLevel)
			{
				case ResourceAccessLevel.Default:
					return defaultAccessLevel == AuthorizationScopeAccessLevel.Admin;
				case ResourceAccessLevel.Query:
					return IsQuery(action);
				case ResourceAccessLevel.Editable:
					return claimIsMatch != false;
				case ResourceAccessLevel.VisibleEditable:
					return IsQuery(action) || claimIsMatch != false;
				case ResourceAccessLevel.IncludeEnumerated:
					return claimIsMatch == true;
				case ResourceAccessLevel.ExcludeEnumerated:
					return claimIsMatch != true;
			}
			return false;
		}
		private static bool IsQuery(string action)
		{
			return IsEqual(action, Operations.GetItems) || IsEqual(action, Operations.GetItemsMetadata);
		}
		/// <summary>
		/// Compares the principal's claim value with the rule's value: numbers by value, texts
		/// without case; Like finds the rule's value in the claim value, In and NotIn take the
		/// rule's value as a comma-separated list. The bitwise operators never match.
		/// </summary>
		private static bool Compare(string value, ComparisonOperator comparisonOperator, string ruleValue)
		{
			value = value ?? string.Empty;
			ruleValue = ruleValue ?? string.Empty;
			int comparison;
			if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) && decimal.TryParse(ruleValue, NumberStyles.Number, CultureInfo.InvariantCulture, out var ruleNumber))
				comparison = number.CompareTo(ruleNumber);
			else
				comparison = string.Compare(value, ruleValue, StringComparison.OrdinalIgnoreCase);
			switch (comparisonOperator)
			{
				case ComparisonOperator.Equal:
					return comparison == 0;
				case ComparisonOperator.NotEqual:
					return comparison != 0;
				case ComparisonOperator.LessThan:
					return comparison < 0;
				case ComparisonOperator.LessThanOrEqual:
					return comparison <= 0;
				case ComparisonOperator.GreaterThan:
					return comparison > 0;
				case ComparisonOperator.GreaterThanOrEqual:
					return comparison >= 0;
				case ComparisonOperator.Like:
					return value.IndexOf(ruleValue, StringComparison.OrdinalIgnoreCase) >= 0;
				case ComparisonOperator.NotLike:
					return value.IndexOf(ruleValue, StringComparison.OrdinalIgnoreCase) < 0;
				case ComparisonOperator.StartsWith:
					return value.StartsWith(ruleValue, StringComparison.OrdinalIgnoreCase);
				case ComparisonOperator.EndsWith:
					return value.EndsWith(ruleValue, StringComparison.OrdinalIgnoreCase);
				case ComparisonOperator.In:
					return Split(ruleValue).Any(o => IsEqual(o, value));
				case ComparisonOperator.NotIn:
					return !Split(ruleValue).Any(o => IsEqual(o, value));
			}
			return false;
		}
		/// <summary>
		/// true when the comma-separated list is blank, which stands for any value, or names the
		/// value.
		/// </summary>
		private static bool Contains(string list, string value)
		{
			var items = Split(list);
			return items.Count == 0 || items.Any(o => IsEqual(o, value));
		}
		private static List<string> Split(string list)
		{
			return (list ?? string.Empty).Split(',').Select(o => o.Trim()).Where(o => o.Length > 0).ToList();
		}
		private static bool IsEqual(string value, string other)
		{
			return string.Equals(value ?? string.Empty, other ?? string.Empty, StringComparison.OrdinalIgnoreCase);
		}

		#endregion
	}
}
