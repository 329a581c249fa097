/*
 * Web API authorization filter that lets a request through only when the system-wide authorization
 * manager approves its principal for the configured resources and action. It may be stacked on
 * classes or methods, and each instance is checked on its own.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Linq.Expressions;

namespace Zendenia.Web.Security
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
	public sealed class ResourceActionAuthorizeAttribute : AuthorizeAttribute
	{
		#region Members

		private string _Action;
		private IEnumerable<string> _Resources;

		public string Action
		{
			get { return _Action; }
			private set { _Action = value; }
		}

		public IEnumerable<string> Resources
		{
			get { return _Resources; }
			private set { _Resources = value; }
		}

		/// <summary>
		/// Reads the principal from the request context and passes the stored resources and action
		/// on unchanged; with the parameterless constructor both are null.
		/// </summary>
		protected override bool IsAuthorized(HttpActionContext actionContext)
		{
			if (actionContext == null)
				throw new ArgumentNullException("actionContext");
			return Zendenia.SystemContext.Current.AuthorizationManager.IsAuthorized(actionContext.ControllerContext.RequestContext.Principal, _Resources, _Action);
		}

		#endregion

		#region Constructors

		public ResourceActionAuthorizeAttribute()
			: base()
		{
		}

		public ResourceActionAuthorizeAttribute(string action, params string[] resources)
			: base()
		{
			this.Action = action;
			this.Resources = resources;
		}

		#endregion
	}
}
