using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Routing;
using System.Web.Mvc;
using System.Web.Routing;
using Zendenia.Business;
using Zendenia.Logging;
using Zendenia.Security;
using Zendenia.Serialization;

namespace Zendenia.Web
{
	/// <summary>Provides methods to manage controllers.</summary>
	public class ControllerManager
	{
		#region Methods

		/// <summary>Ensures that the current user is authorized to access the specified resource and action.</summary>
		/// <param name="resource">The resource to get authorization for.</param>
		/// <param name="action">The action on the resource to get authorization for.</param>
		public AuthorizeResult EnsureIsAuthorized(string resource, string action)
		{
			// All authorization checks delegate to the AuthorizationManager property, so an
			// assigned manager overrides the one from SystemContext for every overload here.
			return AuthorizationManager.EnsureIsAuthorized(resource, action);
		}
		/// <summary>Ensures that the current user is authorized to access the specified resources and action.</summary>
		/// <param name="resources">The resources to get authorization for.</param>
		/// <param name="action">The action on the resources to get authorization for.</param>
		public AuthorizeResult EnsureIsAuthorized(IEnumerable<string> resources, string action)
		{
			return AuthorizationManager.EnsureIsAuthorized(resources, action);
		}
		/// <summary>Ensures that the current user is authorized to access the specified resource and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="context">The execution context to get authorization for.</param>
		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(ApiController controller, IDataPortalContext context)
		{
			// The controller argument is not used; the overloads for ApiController and Controller
			// differ only so both controller kinds can call the same check.
			return await AuthorizationManager.EnsureIsAuthorizedAsync(context);
		}
		/// <summary>Ensures that the current user is authorized to access the specified resource and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="context">The execution context to get authorization for.</param>
		public async Task<AuthorizeResult> EnsureIsAuthorizedAsync(Controller controller, IDataPortalContext context)
		{
			return await AuthorizationManager.EnsureIsAuthorizedAsync(context);
		}
		/// <summary>Gets all resource items from the specified routes.</summary>
		/// <param name="routes">The routes.</param>
		public ResourceItemCollection GetResourceItems(IEnumerable<IHttpRoute> routes)
		{
			// Nested route collections are flattened first, so every leaf template produces its
			// own resource items.
			var routeTemplates = GetRouteTemplates(routes);
			return GetResourceItems(routeTemplates);
		}
		/// <summary>Gets all resource items from the specified routes.</summary>
		/// <param name="routes">The routes.</param>
		/// <param name="settings">Custom settings for resource and action mapping. Default settings are used when no settings are provided.</param>
		public ResourceItemCollection GetResourceItems(IEnumerable<IHttpRoute> routes, RouteTemplateSettings settings)
		{
			var routeTemplates = GetRouteTemplates(routes);
			return GetResourceItems(routeTemplates, settings);
		}
		/// <summary>Gets all resource items from the specified route templates.</summary>
		/// <param name="routeTemplates">The route templates.</param>
		public ResourceItemCollection GetResourceItems(IEnumerable<string> routeTemplates)
		{
			return GetResourceItems(routeTemplates, null);
		}
		/// <summary>Gets all resource items from the specified route templates.</summary>
		/// <param name="routeTemplates">The route templates.</param>
		/// <param name="settings">Custom settings for resource and action mapping. Default settings are used when no settings are provided.</param>
		public ResourceItemCollection GetResourceItems(IEnumerable<string> routeTemplates, RouteTemplateSettings settings)
		{
			// With no settings, the default action mappings apply, for example SaveItem expands to
			// AddItems, UpdateItems and DeleteItems.
			if (settings == null)
				settings = RouteTemplateSettings.GetDefaultSettings(true);
			var returnValue = new ResourceItemCollection();
			if (routeTemplates != null)
			{
				foreach (var routeTemplate in routeTemplates)
				{
					string path;
					// The root path is removed case-insensitively, and only when the template
					// starts with it; otherwise the whole template is parsed, so a mismatched root
					// still yields entries.
					if (!string.IsNullOrWhiteSpace(settings.RootPath) && routeTemplate.StartsWith(settings.RootPath, StringComparison.OrdinalIgnoreCase))
						path = routeTemplate.Substring(settings.RootPath.Length);
					else
						path = routeTemplate;
					// A null result means the path had fewer than two usable segments, and the
					// template adds nothing.
					var resourceActionItem = settings.GetResourceActionItem(path);
					if (resourceActionItem?.Resources != null)
					{
						if (resourceActionItem?.Actions != null)
						{
							// Each resource is paired with each action, so two resources and three
							// actions add six entries, all carrying the original template.
							foreach (var resource in resourceActionItem.Resources)
								foreach (var action in resourceActionItem.Actions)
									returnValue.Add(resource, action, null, routeTemplate);
						}
					}
				}
			}
			// Null or empty templates give an empty collection, never null.
			return returnValue;
		}
		/// <summary>Gets the response message that reports the specified exception.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="ex">The exception to report.</param>
		public virtual HttpResponseMessage GetResponseMessage(ApiController controller, Exception ex)
		{
			// The answers follow what Zendenia.Net.HttpResponse reads back: 401 becomes an
			// UnauthorizedException, and the reason phrases BusinessException and
			// UnauthenticatedException with their serialized context become those exceptions.
			if (ex is HttpResponseException)
				return ((HttpResponseException)ex).Response;
			if (ex is UnauthorizedException)
				return controller.Request.CreateResponse(HttpStatusCode.Unauthorized, UnauthorizedExceptionContext.CreateContext((UnauthorizedException)ex));
			HttpResponseMessage response;
			if (ex is UnauthenticatedException)
				response = controller.Request.CreateResponse(HttpStatusCode.Forbidden, UnauthenticatedExceptionContext.CreateContext((UnauthenticatedException)ex));
			else if (ex is BusinessException)
				response = controller.Request.CreateResponse(HttpStatusCode.BadRequest, BusinessExceptionContext.CreateContext((BusinessException)ex));
			else if (ex is FileNotFoundException || ex is DirectoryNotFoundException)
				return controller.Request.CreateErrorResponse(HttpStatusCode.NotFound, ex.Message);
			else if (ex is ArgumentException || ex is NotSupportedException)
				return controller.Request.CreateErrorResponse(HttpStatusCode.BadRequest, ex.Message);
			else
				return controller.Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
			response.ReasonPhrase = ex.GetType().Name;
			return response;
		}
		/// <summary>Gets all route templates from the specified route.</summary>
		/// <param name="route">the route</param>
		public Collection<string> GetRouteTemplates(IHttpRoute route)
		{
			// The collection keeps the order found and keeps duplicates.
			var returnValue = new Collection<string>();
			LoadRouteTemplates(route, returnValue);
			return returnValue;
		}
		/// <summary>Gets all route templates from the specified routes.</summary>
		/// <param name="routes">The routes.</param>
		public Collection<string> GetRouteTemplates(IEnumerable<IHttpRoute> routes)
		{
			var returnValue = new Collection<string>();
			LoadRouteTemplates(routes, returnValue);
			return returnValue;
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resource and action.</summary>
		/// <param name="resource">The resource to get authorization for.</param>
		/// <param name="action">The action on the resource to get authorization for.</param>
		public bool IsAuthorized(string resource, string action)
		{
			return AuthorizationManager.IsAuthorized(resource, action);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resources and action.</summary>
		/// <param name="resources">The resources to get authorization for.</param>
		/// <param name="action">The action on the resources to get authorization for.</param>
		public bool IsAuthorized(IEnumerable<string> resources, string action)
		{
			return AuthorizationManager.IsAuthorized(resources, action);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resource and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="context">The execution context to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(ApiController controller, IDataPortalContext context)
		{
			return await AuthorizationManager.IsAuthorizedAsync(context);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resource and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="resource">The resource to get authorization for.</param>
		/// <param name="action">The action on the resource to get authorization for.</param>
		/// <param name="subAction">The sub-action on the resource to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(ApiController controller, string resource, string action, string subAction)
		{
			return await AuthorizationManager.IsAuthorizedAsync(resource, action, subAction);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resources and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="resources">The resources to get authorization for.</param>
		/// <param name="action">The action on the resources to get authorization for.</param>
		/// <param name="subAction">The sub-action on the resources to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(ApiController controller, IEnumerable<string> resources, string action, string subAction)
		{
			return await AuthorizationManager.IsAuthorizedAsync(resources, action, subAction);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resources.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="resources">The resources to get authorization for.</param>
		/// <param name="actions">The actions on the resources to get authorization for.</param>
		/// <param name="subActions">The sub-actions on the resources to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(ApiController controller, IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
		{
			return await AuthorizationManager.IsAuthorizedAsync(resources, actions, subActions);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resource and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="resource">The resource to get authorization for.</param>
		/// <param name="action">The action on the resource to get authorization for.</param>
		/// <param name="subAction">The sub-action on the resource to get authorization for.</param>
		/// <param name="resourceItemId">The item identifier within the resource to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(ApiController controller, string resource, string action, string subAction, string resourceItemId)
		{
			return await AuthorizationManager.IsAuthorizedAsync(resource, action, subAction, resourceItemId);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resource and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="context">The execution context to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(Controller controller, IDataPortalContext context)
		{
			return await AuthorizationManager.IsAuthorizedAsync(context);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resource and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="resource">The resource to get authorization for.</param>
		/// <param name="action">The action on the resource to get authorization for.</param>
		/// <param name="subAction">The sub-action on the resource to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(Controller controller, string resource, string action, string subAction)
		{
			return await AuthorizationManager.IsAuthorizedAsync(resource, action, subAction);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resources and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="resources">The resources to get authorization for.</param>
		/// <param name="action">The action on the resources to get authorization for.</param>
		/// <param name="subAction">The sub-action on the resources to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(Controller controller, IEnumerable<string> resources, string action, string subAction)
		{
			return await AuthorizationManager.IsAuthorizedAsync(resources, action, subAction);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resources.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="resources">The resources to get authorization for.</param>
		/// <param name="actions">The actions on the resources to get authorization for.</param>
		/// <param name="subActions">The sub-actions on the resources to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(Controller controller, IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
		{
			return await AuthorizationManager.IsAuthorizedAsync(resources, actions, subActions);
		}
		/// <summary>Gets an indicator value that specifies whether the current user is authorized to access the specified resource and action.</summary>
		/// <param name="controller">The controller.</param>
		/// <param name="resource">The resource to get authorization for.</param>
		/// <param name="action">The action on the resource to get authorization for.</param>
		/// <param name="subAction">The sub-action on the resource to get authorization for.</param>
		/// <param name="resourceItemId">The item identifier within the resource to get authorization for.</param>
		public async Task<bool> IsAuthorizedAsync(Controller controller, string resource, string action, string subAction, string resourceItemId)
		{
			return await AuthorizationManager.IsAuthorizedAsync(resource, action, subAction, resourceItemId);
		}
		/// <summary>Logs the specified exception.</summary>
		/// <param name="ex">The exception to log.</param>
		public async Task LogAsync(Exception ex)
		{
			// A null exception is ignored rather than logged.
			if (ex == null)
				return;
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(ex, "WebApi");
		}
		/// <summary>Logs the specified execution context.</summary>
		/// <param name="context">The execution context to log.</param>
		public async Task LogAsync(IDataPortalContext context)
		{
			if (context == null)
				return;
			if (this.LogManager == null)
				return;
			// The context is serialized only when Debug logging is enabled for the WebApi
			// category, so the serialization cost is skipped otherwise.
			if (!this.LogManager.ShouldLog(new string[] { "WebApi" }, EventType.Debug))
				return;
			// The operation id joins resource and action with a dot, for example
			// "Orders.GetItems".
			var logOperationId = context.Resource.Append(context.Action, ".");
			var logText = Serialization.SerializerManager.Current.SerializeObject(context);
			await this.LogManager.WriteAsync(logOperationId, logText, new string[] { "WebApi" }, EventType.Debug);
		}
		/// <summary>Returns a string that represents this instance.</summary>
		public override string ToString()
		{
			return "ControllerManager - Zendenia.Web";
		}
		/// <summary>
		/// The routes argument must not be null, because the foreach would throw.
		/// </summary>
		private void LoadRouteTemplates(IEnumerable<IHttpRoute> routes, Collection<string> routeTemplates)
		{
			foreach (var item in routes)
				LoadRouteTemplates(item, routeTemplates);
		}
		private void LoadRouteTemplates(IHttpRoute route, Collection<string> routeTemplates)
		{
			// A route that is also a route collection is walked recursively, and only leaf routes
			// contribute templates.
			if (route is IEnumerable<IHttpRoute>)
			{
				LoadRouteTemplates(route as IEnumerable<IHttpRoute>, routeTemplates);
			}
			else
			{
				routeTemplates.Add(route.RouteTemplate);
			}
		}

		#endregion
		#region Properties

		/// <summary>Gets or sets the AuthorizationManager object.</summary>
		public virtual AuthorizationManager AuthorizationManager
		{
			get
			{
				// The explicitly assigned manager wins; otherwise the shared SystemContext
				// instance is read on every access.
				if (this._AuthorizationManager != null)
					return this._AuthorizationManager;
				return Zendenia.SystemContext.Current.AuthorizationManager;
			}
			set { this._AuthorizationManager = value; }
		}
		/// <summary>Gets or sets the LogManager object.</summary>
		public virtual LogManager LogManager
		{
			get
			{
				// The same fallback rule applies as for AuthorizationManager: the assigned value
				// first, then SystemContext.
				if (this._LogManager != null)
					return this._LogManager;
				return Zendenia.SystemContext.Current.LogManager;
			}
			set { this._LogManager = value; }
		}

		#endregion
		#region Data members

		private AuthorizationManager _AuthorizationManager;
		private LogManager _LogManager;

		#endregion
	}
}
