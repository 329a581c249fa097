/*
 * Answers authorization questions by handing them to one IAuthorizationProvider, after normalizing
 * the many ways a caller can phrase a question. Overloads without a principal read the current
 * principal from PrincipalManager at call time. Single strings are wrapped into one-element
 * arrays, and the parallel lists of resources, actions, sub-actions and item ids are folded by
 * ResourceItemCollection.CreateResourceItems into a collection. The collection overload is the
 * only one that reaches the provider. GetAuthorizeResult returns the full result, IsAuthorized
 * reduces it to a flag, and EnsureIsAuthorized throws UnauthorizedException on denial; the context
 * overloads first validate the data portal context and fill its affected resources.
 */
using Zendenia.Business;
using Zendenia.Data;
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// Every public query method ends in one of two calls on AuthorizationProvider, one sync and
	/// one async, so a change in how decisions are made belongs in the provider rather than in
	/// these overloads.
	/// </summary>
	public class AuthorizationManager
	{
		#region Properties

		/// <summary>
		/// Receives every authorization and resource-listing call; the constructors set it from
		/// their argument. If it is null, the first query throws NullReferenceException when a
		/// member is called on it.
		/// </summary>
		public IAuthorizationProvider AuthorizationProvider { get; set; }

		/// <summary>
		/// Backing field that the constructor always fills with a new instance, so it is non-null
		/// unless a caller later assigns null through the setter.
		/// </summary>
		private DataPortalContextManager _DataPortalContextManager;
		/// <summary>
		/// Only the context-based overloads read this, and they call EnsureIsValid on it before
		/// they touch the context's affected resources.
		/// </summary>
		public DataPortalContextManager DataPortalContextManager
		{
			get
			{
				return this._DataPortalContextManager;
			}
			set
			{
				this._DataPortalContextManager = value;
			}
		}

		/// <summary>
		/// Null here means "no explicit manager"; the getter then falls back to the ambient one
		/// instead of failing.
		/// </summary>
		private PrincipalManager _PrincipalManager;
		/// <summary>
		/// The fallback is looked up on every read rather than cached. A manager built without an
		/// explicit PrincipalManager therefore follows whatever SystemContext.Current holds at the
		/// moment of each check.
		/// </summary>
		public PrincipalManager PrincipalManager
		{
			get
			{
				if (this._PrincipalManager != null)
					return this._PrincipalManager;
				else
					return SystemContext.Current.PrincipalManager;
			}
			set
			{
				this._PrincipalManager = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Principal-less overloads capture CurrentPrincipal at the moment of the call and then
		/// behave exactly like the matching overload that takes an explicit principal.
		/// </summary>
		public AuthorizeResult EnsureIsAuthorized(string resource)
		{
			return this.EnsureIsAuthorized(this.PrincipalManager.CurrentPrincipal, resource);
		}

		public AuthorizeResult EnsureIsAuthorized(string resource, string action)
		{
			return this.EnsureIsAuthorized(this.PrincipalManager.CurrentPrincipal, resource, action);
		}

		public AuthorizeResult EnsureIsAuthorized(IEnumerable<string> resources)
		{
			return this.EnsureIsAuthorized(this.PrincipalManager.CurrentPrincipal, resources);
		}

		public AuthorizeResult EnsureIsAuthorized(IEnumerable<string> resources, string action)
		{
			return this.EnsureIsAuthorized(this.PrincipalManager.CurrentPrincipal, resources, action);
		}

		public AuthorizeResult EnsureIsAuthorized(IEnumerable<string> resources, IEnumerable<string> actions)
		{
			return this.EnsureIsAuthorized(this.PrincipalManager.CurrentPrincipal, resources, actions);
		}

		/// <summary>
		/// A single resource is wrapped in a one-element array so that all sync paths converge on
		/// the list-based overloads.
		/// </summary>
		public AuthorizeResult EnsureIsAuthorized(IPrincipal principal, string resource)
		{
			return this.EnsureIsAuthorized(principal, new string[] { resource });
		}

		public AuthorizeResult EnsureIsAuthorized(IPrincipal principal, string resource, string action)
		{
			return this.EnsureIsAuthorized(principal, new string[] { resource }, new string[] { action });
		}

		/// <summary>
		/// When no action is given, the action list becomes a one-element array holding an empty
		/// string rather than null or an empty array. CreateResourceItems therefore always receives
		/// at least one action, for example resources ["A"] paired with actions [""].
		/// </summary>
		public AuthorizeResult EnsureIsAuthorized(IPrincipal principal, IEnumerable<string> resources)
		{
			return this.EnsureIsAuthorized(principal, resources, new string[] { string.Empty });
		}

		public AuthorizeResult EnsureIsAuthorized(IPrincipal principal, IEnumerable<string> resources, string action)
		{
			return this.EnsureIsAuthorized(principal, resources, new string[] { action });
		}

		/// <summary>
		/// The sync chain passes null for sub-actions and has no item-id overload, so sub-actions
		/// and resource item ids can only be checked through the async methods.
		/// </summary>
		public AuthorizeResult EnsureIsAuthorized(IPrincipal principal, IEnumerable<string> resources, IEnumerable<string> actions)
		{
			var items = ResourceItemCollection.CreateResourceItems(resources, actions, null);
			return this.EnsureIsAuthorized(principal, items);
		}

		public AuthorizeResult EnsureIsAuthorized(ResourceItemCollection items)
		{
			return this.EnsureIsAuthorized(this.PrincipalManager.CurrentPrincipal, items);
		}

		/// <summary>
		/// Central throwing check for the sync path. The provider's result is requested once, and
		/// only a denied result leads to an exception.
		/// </summary>
		public AuthorizeResult EnsureIsAuthorized(IPrincipal principal, ResourceItemCollection items)
		{
			var result = this.GetAuthorizeResult(principal, items);
			if (result.IsAuthorized == false)
			{
				// The reason phrase becomes the exception message only when it has non-whitespace
				// text. For example, a phrase of "  " or a missing ValidationResult both produce
				// the parameterless UnauthorizedException.
				if (!string.IsNullOrWhiteSpace(result?.ValidationResult?.ReasonPhrase))
					throw new UnauthorizedException(result.ValidationResult.ReasonPhrase);
				else
					throw new UnauthorizedException();
			}

			// Reached only when authorized, so callers can read ValidationResult and its data from
			// the returned result without re-checking the flag.
			return result;
		}

		/// <summary>
		/// Checks a data portal context against the current principal. The order matters: the
		/// context is null-checked and validated first, its affected resources are filled if empty,
		/// and the provider is consulted only after that.
		/// </summary>
		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IDataPortalContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");

			this.DataPortalContextManager.EnsureIsValid(context);
			// An empty resource list is filled by InitializeAffectedResources(null) before the
			// check. A context that already lists resources keeps them unchanged, so a caller may
			// preset exactly what is checked.
			if (context.AffectedResources.Count == 0)
				context.InitializeAffectedResources(null);

			// AffectedResources binds to the (IPrincipal, ResourceItemCollection) overload, so the
			// throwing branch and the reason-phrase message are the same as in the direct
			// collection call.
			var result = await this.EnsureIsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, context.AffectedResources).ConfigureAwait(false);
			// Runs only after a successful check, because denial has already thrown. It copies the
			// validation's object parameters into the context so that later steps working on the
			// context can use them.
			context.ObjectParameters.Merge(result.ValidationResult.ObjectParameters);
			return result;
		}

		/// <summary>
		/// The async overloads add sub-actions. Each scalar is wrapped into a one-element array,
		/// for example ("Doc", "Edit", "Approve") becomes three single-item lists.
		/// </summary>
		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(string resource, string action, string subAction)
		{
			return await this.EnsureIsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, new string[] { resource }, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IEnumerable<string> resources, string action, string subAction)
		{
			return await this.EnsureIsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resources, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
		{
			return await this.EnsureIsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resources, actions, subActions).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IPrincipal principal, string resource, string action, string subAction)
		{
			return await this.EnsureIsAuthorizedAsync(principal, new string[] { resource }, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IPrincipal principal, IEnumerable<string> resources, string action, string subAction)
		{
			return await this.EnsureIsAuthorizedAsync(principal, resources, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		/// <summary>
		/// Three-list form: ids are absent, so the three-argument CreateResourceItems is used.
		/// </summary>
		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IPrincipal principal, IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
		{
			var items = ResourceItemCollection.CreateResourceItems(resources, actions, subActions);
			return await this.EnsureIsAuthorizedAsync(principal, items).ConfigureAwait(false);
		}

		/// <summary>
		/// Four-value async overloads additionally carry a resource item id, narrowing a check to
		/// one item; they are routed through the scalar-with-principal form and then to the lists.
		/// </summary>
		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(string resource, string action, string subAction, string resourceItemId)
		{
			return await this.EnsureIsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resource, action, subAction, resourceItemId).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IEnumerable<string> resources, string action, string subAction, string resourceItemId)
		{
			return await this.EnsureIsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resources, action, subAction, resourceItemId).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions, IEnumerable<string> resourceItemIds)
		{
			return await this.EnsureIsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resources, actions, subActions, resourceItemIds).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IPrincipal principal, string resource, string action, string subAction, string resourceItemId)
		{
			return await this.EnsureIsAuthorizedAsync(principal, new string[] { resource }, new string[] { action }, new string[] { subAction }, new string[] { resourceItemId }).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IPrincipal principal, IEnumerable<string> resources, string action, string subAction, string resourceItemId)
		{
			return await this.EnsureIsAuthorizedAsync(principal, resources, new string[] { action }, new string[] { subAction }, new string[] { resourceItemId }).ConfigureAwait(false);
		}

		/// <summary>
		/// The four-argument CreateResourceItems combines all four lists into one collection before
		/// the single provider call.
		/// </summary>
		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IPrincipal principal, IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions, IEnumerable<string> resourceItemIds)
		{
			var items = ResourceItemCollection.CreateResourceItems(resources, actions, subActions, resourceItemIds);
			return await this.EnsureIsAuthorizedAsync(principal, items).ConfigureAwait(false);
		}

		/// <summary>
		/// Uses the current principal for a caller-built collection, which skips
		/// CreateResourceItems entirely.
		/// </summary>
		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(ResourceItemCollection items)
		{
			return await this.EnsureIsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, items).ConfigureAwait(false);
		}

		/// <summary>
		/// Async counterpart of the sync throwing check, with the same rule for choosing between
		/// the reason-phrase message and the parameterless exception.
		/// </summary>
		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(IPrincipal principal, ResourceItemCollection items)
		{
			var result = await this.GetAuthorizeResultAsync(principal, items).ConfigureAwait(false);
			if (result.IsAuthorized == false)
			{
				if (!string.IsNullOrWhiteSpace(result?.ValidationResult?.ReasonPhrase))
					throw new UnauthorizedException(result.ValidationResult.ReasonPhrase);
				else
					throw new UnauthorizedException();
			}

			// Returned only when authorized, exactly as in the sync version.
			return result;
		}

		/// <summary>
		/// The GetAuthorizeResult family never throws on denial. It hands back the provider's
		/// result so the caller can inspect IsAuthorized and ValidationResult itself.
		/// </summary>
		public AuthorizeResult GetAuthorizeResult(string resource)
		{
			return this.GetAuthorizeResult(this.PrincipalManager.CurrentPrincipal, resource);
		}

		public AuthorizeResult GetAuthorizeResult(string resource, string action)
		{
			return this.GetAuthorizeResult(this.PrincipalManager.CurrentPrincipal, resource, action);
		}

		public AuthorizeResult GetAuthorizeResult(IEnumerable<string> resources)
		{
			return this.GetAuthorizeResult(this.PrincipalManager.CurrentPrincipal, resources);
		}

		public AuthorizeResult GetAuthorizeResult(IEnumerable<string> resources, string action)
		{
			return this.GetAuthorizeResult(this.PrincipalManager.CurrentPrincipal, resources, action);
		}

		public AuthorizeResult GetAuthorizeResult(IEnumerable<string> resources, IEnumerable<string> actions)
		{
			return this.GetAuthorizeResult(this.PrincipalManager.CurrentPrincipal, resources, actions);
		}

		public AuthorizeResult GetAuthorizeResult(IPrincipal principal, string resource)
		{
			return this.GetAuthorizeResult(principal, new string[] { resource });
		}

		public AuthorizeResult GetAuthorizeResult(IPrincipal principal, string resource, string action)
		{
			return this.GetAuthorizeResult(principal, new string[] { resource }, new string[] { action });
		}

		/// <summary>
		/// Same default as the throwing chain: a missing action becomes a single empty-string
		/// action, so both families send identical collections for identical arguments.
		/// </summary>
		public AuthorizeResult GetAuthorizeResult(IPrincipal principal, IEnumerable<string> resources)
		{
			return this.GetAuthorizeResult(principal, resources, new string[] { string.Empty });
		}

		public AuthorizeResult GetAuthorizeResult(IPrincipal principal, IEnumerable<string> resources, string action)
		{
			return this.GetAuthorizeResult(principal, resources, new string[] { action });
		}

		/// <summary>
		/// Sub-actions are null here, which keeps the sync result family aligned with the sync
		/// throwing and boolean families.
		/// </summary>
		public AuthorizeResult GetAuthorizeResult(IPrincipal principal, IEnumerable<string> resources, IEnumerable<string> actions)
		{
			var items = ResourceItemCollection.CreateResourceItems(resources, actions, null);
			return this.GetAuthorizeResult(principal, items);
		}

		public AuthorizeResult GetAuthorizeResult(ResourceItemCollection items)
		{
			return this.GetAuthorizeResult(this.PrincipalManager.CurrentPrincipal, items);
		}

		/// <summary>
		/// Every sync path, throwing or boolean, reaches the provider only through this method.
		/// </summary>
		public AuthorizeResult GetAuthorizeResult(IPrincipal principal, ResourceItemCollection items)
		{
			return this.AuthorizationProvider.GetAuthorizeResult(principal, items);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(string resource, string action, string subAction)
		{
			return await this.GetAuthorizeResultAsync(this.PrincipalManager.CurrentPrincipal, new string[] { resource }, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IEnumerable<string> resources, string action, string subAction)
		{
			return await this.GetAuthorizeResultAsync(this.PrincipalManager.CurrentPrincipal, resources, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
		{
			return await this.GetAuthorizeResultAsync(this.PrincipalManager.CurrentPrincipal, resources, actions, subActions).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, string resource, string action, string subAction)
		{
			return await this.GetAuthorizeResultAsync(principal, new string[] { resource }, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, IEnumerable<string> resources, string action, string subAction)
		{
			return await this.GetAuthorizeResultAsync(principal, resources, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		/// <summary>
		/// Builds the collection with the three-argument factory, so no resource item ids are
		/// attached.
		/// </summary>
		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
		{
			var items = ResourceItemCollection.CreateResourceItems(resources, actions, subActions);
			return await this.GetAuthorizeResultAsync(principal, items).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(string resource, string action, string subAction, string resourceItemId)
		{
			return await this.GetAuthorizeResultAsync(this.PrincipalManager.CurrentPrincipal, resource, action, subAction, resourceItemId).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IEnumerable<string> resources, string action, string subAction, string resourceItemId)
		{
			return await this.GetAuthorizeResultAsync(this.PrincipalManager.CurrentPrincipal, resources, action, subAction, resourceItemId).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions, IEnumerable<string> resourceItemIds)
		{
			return await this.GetAuthorizeResultAsync(this.PrincipalManager.CurrentPrincipal, resources, actions, subActions, resourceItemIds).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, string resource, string action, string subAction, string resourceItemId)
		{
			return await this.GetAuthorizeResultAsync(principal, new string[] { resource }, new string[] { action }, new string[] { subAction }, new string[] { resourceItemId }).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, IEnumerable<string> resources, string action, string subAction, string resourceItemId)
		{
			return await this.GetAuthorizeResultAsync(principal, resources, new string[] { action }, new string[] { subAction }, new string[] { resourceItemId }).ConfigureAwait(false);
		}

		/// <summary>
		/// Four-list form: item ids join the resources, actions and sub-actions in one collection.
		/// </summary>
		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions, IEnumerable<string> resourceItemIds)
		{
			var items = ResourceItemCollection.CreateResourceItems(resources, actions, subActions, resourceItemIds);
			return await this.GetAuthorizeResultAsync(principal, items).ConfigureAwait(false);
		}

		public async Task<AuthorizeResult> GetAuthorizeResultAsync(ResourceItemCollection items)
		{
			return await this.GetAuthorizeResultAsync(this.PrincipalManager.CurrentPrincipal, items).ConfigureAwait(false);
		}

		/// <summary>
		/// Every async path reaches the provider only through this method, so it is the single
		/// place to observe or wrap async decisions.
		/// </summary>
		public async Task<AuthorizeResult> GetAuthorizeResultAsync(IPrincipal principal, ResourceItemCollection items)
		{
			return await this.AuthorizationProvider.GetAuthorizeResultAsync(principal, items).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes no principal, unlike GetResourceItemsAsync; the returned set comes from the
		/// provider for the system as a whole.
		/// </summary>
		public async Task<ResourceItemCollection> GetSystemResourceItemsAsync()
		{
			return await this.AuthorizationProvider.GetSystemResourceItemsAsync().ConfigureAwait(false);
		}

		/// <summary>
		/// Lists the resource items the provider returns for the current principal, resolved at the
		/// moment of the call.
		/// </summary>
		public async Task<ResourceItemCollection> GetResourceItemsAsync()
		{
			return await this.GetResourceItemsAsync(this.PrincipalManager.CurrentPrincipal).ConfigureAwait(false);
		}

		public async Task<ResourceItemCollection> GetResourceItemsAsync(IPrincipal principal)
		{
			return await this.AuthorizationProvider.GetResourceItemsAsync(principal).ConfigureAwait(false);
		}

		/// <summary>
		/// The IsAuthorized family reduces the provider's result to a flag and signals denial by
		/// returning false rather than throwing.
		/// </summary>
		public bool IsAuthorized(string resource)
		{
			return this.IsAuthorized(this.PrincipalManager.CurrentPrincipal, resource);
		}

		public bool IsAuthorized(string resource, string action)
		{
			return this.IsAuthorized(this.PrincipalManager.CurrentPrincipal, resource, action);
		}

		public bool IsAuthorized(IEnumerable<string> resources)
		{
			return this.IsAuthorized(this.PrincipalManager.CurrentPrincipal, resources);
		}

		public bool IsAuthorized(IEnumerable<string> resources, string action)
		{
			return this.IsAuthorized(this.PrincipalManager.CurrentPrincipal, resources, action);
		}

		public bool IsAuthorized(IEnumerable<string> resources, IEnumerable<string> actions)
		{
			return this.IsAuthorized(this.PrincipalManager.CurrentPrincipal, resources, actions);
		}

		public bool IsAuthorized(IPrincipal principal, string resource)
		{
			return this.IsAuthorized(principal, new string[] { resource });
		}

		public bool IsAuthorized(IPrincipal principal, string resource, string action)
		{
			return this.IsAuthorized(principal, new string[] { resource }, new string[] { action });
		}

		/// <summary>
		/// Uses the same empty-string action default as the other two sync families.
		/// </summary>
		public bool IsAuthorized(IPrincipal principal, IEnumerable<string> resources)
		{
			return this.IsAuthorized(principal, resources, new string[] { string.Empty });
		}

		public bool IsAuthorized(IPrincipal principal, IEnumerable<string> resources, string action)
		{
			return this.IsAuthorized(principal, resources, new string[] { action });
		}

		public bool IsAuthorized(IPrincipal principal, IEnumerable<string> resources, IEnumerable<string> actions)
		{
			var items = ResourceItemCollection.CreateResourceItems(resources, actions, null);
			return this.IsAuthorized(principal, items);
		}

		public bool IsAuthorized(ResourceItemCollection items)
		{
			return this.IsAuthorized(this.PrincipalManager.CurrentPrincipal, items);
		}

		/// <summary>
		/// Any exception raised inside the provider still propagates; only a denial is turned into
		/// false.
		/// </summary>
		public bool IsAuthorized(IPrincipal principal, ResourceItemCollection items)
		{
			var result = this.GetAuthorizeResult(principal, items);
			return result.IsAuthorized;
		}

		/// <summary>
		/// Validates and prepares the context exactly like
		/// EnsureIsAuthorizedAsync(IDataPortalContext), but returns false on denial and never
		/// merges the validation's object parameters into the context.
		/// </summary>
		public async Task<bool> IsAuthorizedAsync(IDataPortalContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");

			this.DataPortalContextManager.EnsureIsValid(context);
			if (context.AffectedResources.Count == 0)
				context.InitializeAffectedResources(null);

			// Binds to the one-argument collection overload, which reads CurrentPrincipal inside
			// that call rather than here.
			return await this.IsAuthorizedAsync(context.AffectedResources).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(string resource, string action, string subAction)
		{
			return await this.IsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, new string[] { resource }, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(IEnumerable<string> resources, string action, string subAction)
		{
			return await this.IsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resources, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
		{
			return await this.IsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resources, actions, subActions).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(IPrincipal principal, string resource, string action, string subAction)
		{
			return await this.IsAuthorizedAsync(principal, new string[] { resource }, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(IPrincipal principal, IEnumerable<string> resources, string action, string subAction)
		{
			return await this.IsAuthorizedAsync(principal, resources, new string[] { action }, new string[] { subAction }).ConfigureAwait(false);
		}

		/// <summary>
		/// Sub-actions are included in the collection here, unlike the sync boolean chain, which
		/// always passes null.
		/// </summary>
		public async Task<bool> IsAuthorizedAsync(IPrincipal principal, IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
		{
			var items = ResourceItemCollection.CreateResourceItems(resources, actions, subActions);
			return await this.IsAuthorizedAsync(principal, items).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(string resource, string action, string subAction, string resourceItemId)
		{
			return await this.IsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resource, action, subAction, resourceItemId).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(IEnumerable<string> resources, string action, string subAction, string resourceItemId)
		{
			return await this.IsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resources, action, subAction, resourceItemId).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions, IEnumerable<string> resourceItemIds)
		{
			return await this.IsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, resources, actions, subActions, resourceItemIds).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(IPrincipal principal, string resource, string action, string subAction, string resourceItemId)
		{
			return await this.IsAuthorizedAsync(principal, new string[] { resource }, new string[] { action }, new string[] { subAction }, new string[] { resourceItemId }).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(IPrincipal principal, IEnumerable<string> resources, string action, string subAction, string resourceItemId)
		{
			return await this.IsAuthorizedAsync(principal, resources, new string[] { action }, new string[] { subAction }, new string[] { resourceItemId }).ConfigureAwait(false);
		}

		/// <summary>
		/// Item ids join the other three lists, so the flag answers the question for the specific
		/// items named.
		/// </summary>
		public async Task<bool> IsAuthorizedAsync(IPrincipal principal, IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions, IEnumerable<string> resourceItemIds)
		{
			var items = ResourceItemCollection.CreateResourceItems(resources, actions, subActions, resourceItemIds);
			return await this.IsAuthorizedAsync(principal, items).ConfigureAwait(false);
		}

		public async Task<bool> IsAuthorizedAsync(ResourceItemCollection items)
		{
			return await this.IsAuthorizedAsync(this.PrincipalManager.CurrentPrincipal, items).ConfigureAwait(false);
		}

		/// <summary>
		/// Async flag check: awaits the provider's result and returns only IsAuthorized, discarding
		/// the reason phrase and parameters.
		/// </summary>
		public async Task<bool> IsAuthorizedAsync(IPrincipal principal, ResourceItemCollection items)
		{
			var result = await this.GetAuthorizeResultAsync(principal, items).ConfigureAwait(false);
			return result.IsAuthorized;
		}

		/// <summary>
		/// Returns a fixed label, so all instances print the same text whatever provider or
		/// managers they hold.
		/// </summary>
		public override string ToString()
		{
			return "AuthorizationManager - IAuthorizationProvider";
		}

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Passing a null principal manager makes the PrincipalManager getter fall back to
		/// SystemContext.Current on each check.
		/// </summary>
		public AuthorizationManager(IAuthorizationProvider authorizationProvider)
			: this(authorizationProvider, null)
		{
		}

		/// <summary>
		/// Stores the provider and the optional principal manager, then always creates a fresh
		/// DataPortalContextManager. A caller who needs a different one must assign it through the
		/// property after construction.
		/// </summary>
		public AuthorizationManager(IAuthorizationProvider authorizationProvider, PrincipalManager principalManager)
		{
			this.AuthorizationProvider = authorizationProvider;
			this.PrincipalManager = principalManager;
			this.DataPortalContextManager = new Zendenia.Business.DataPortalContextManager();
		}

		#endregion
	}
}
