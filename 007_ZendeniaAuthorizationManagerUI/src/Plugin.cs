/*
 * Implements the identity manager plugin contract for authorization scopes. It supplies captions
 * and view model types, and points the data portal at either a web service or SQL Server. It lists
 * users together with their scopes and removes scope memberships for deleted users.
 * InitializeAsync sets the server connection that the data methods then use through
 * SystemContext.Current.DataPortal. GetUsersAsync decodes the filter context string and queries
 * scope-user links. It then folds each user's scope descriptions into a single Data1 text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Collections;

namespace Zendenia.AuthorizationManager.UI
{
	public class Plugin : Zendenia.IdentityManager.IPlugin
	{
		#region Properties

		public string Title
		{
			get
			{
				return "Authorization";
			}
		}

		public string DefaultContext
		{
			get
			{
				// This is a SQL Server connection string; InitializeAsync sends any context not
				// starting with "http" to AddSqlServerConnection.
				return "data source=xxx;initial catalog=AuthorizationManager;user id=xxx;password=xxx";
			}
		}

		public Type EditViewModelType
		{
			get
			{
				return typeof(Zendenia.AuthorizationManager.UI.ViewModels.UserViewModel);
			}
		}

		public Type FilterViewModelType
		{
			get
			{
				return typeof(Zendenia.AuthorizationManager.UI.ViewModels.FilterViewModel);
			}
		}

		public string DataColumnCaption1
		{
			get
			{
				return "Authorization Scopes";
			}
		}

		public string DataColumnCaption2
		{
			get
			{
				// GetUsersAsync fills only Data1, so the second and third columns have no caption.
				return null;
			}
		}

		public string DataColumnCaption3
		{
			get
			{
				return null;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Deletes scope memberships one user at a time, awaiting each call. A null result means
		/// success. The first exception ends the loop, so later users are not processed, and it
		/// comes back as an Error result.
		/// </summary>
		public async Task<Zendenia.IdentityManager.Data.PluginResult> DeleteUsersAsync(IEnumerable<string> userIds)
		{
			try
			{
				if (userIds == null)
					return null;
				foreach (string userId in userIds)
				{
					await Zendenia.AuthorizationManager.SystemContext.Current.DataPortal.AuthorizationScopeUserManager.DeleteItemsByUserIdAsync(userId);
				}
				return null;
			}
			catch (Exception ex)
			{
				return new IdentityManager.Data.PluginResult
				{
					Type = Zendenia.IdentityManager.Data.PluginResultType.Error,
					ErrorMessage = Zendenia.SystemContext.Current.ExceptionManager.GetMessage(ex)
				};
			}
		}

		/// <summary>
		/// Builds the user list shown for this plugin, with one entry per user id and that user's
		/// scopes as multi-line Data1 text.
		/// </summary>
		public async Task<Zendenia.IdentityManager.Data.PluginFilterResult> GetUsersAsync(string pluginFilterContext, IEnumerable<string> userIds, string textFilter, int? rowCount, bool sortReversed)
		{
			Zendenia.IdentityManager.Data.PluginFilterResult result = new IdentityManager.Data.PluginFilterResult
			{
				Type = Zendenia.IdentityManager.Data.PluginFilterResultType.FilteredUsers,
				Users = new IdentityManager.Data.PluginUserCollection()
			};

			Zendenia.AuthorizationManager.UI.Entities.FilterContext authorizationManagerContext = Zendenia.AuthorizationManager.UI.Entities.FilterContext.Deserialize(pluginFilterContext);
			List<long> authorizationScopeIds = new List<long>();
			// With a scope chosen and a text filter, the result becomes UserFilter. Without a text
			// filter it becomes AllUsers and userIds is dropped, so every member of the scope is
			// fetched. With no scope, the id list stays empty and the type stays FilteredUsers.
			if (authorizationManagerContext.AuthorizationScopeId != null)
			{
				authorizationScopeIds.Add(authorizationManagerContext.AuthorizationScopeId.Value);
				if (!string.IsNullOrWhiteSpace(textFilter))
					result.Type = Zendenia.IdentityManager.Data.PluginFilterResultType.UserFilter;
				else
				{
					result.Type = Zendenia.IdentityManager.Data.PluginFilterResultType.AllUsers;
					userIds = null;
				}
			}
			Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeUserCollection authorizationScopeUsers = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetUsersAsync(null, authorizationScopeIds, userIds, null, false);
			if (authorizationScopeIds.Count > 0)
			{
				// Takes the distinct member ids, ignoring case, and refetches their links in every
				// scope. That way a user found in scope A also shows their scope B entry.
				HashSet<string> otherUserIds = authorizationScopeUsers.Select(o => o.UserId).ToHashSet(o => o, true, StringComparer.OrdinalIgnoreCase);
				// If the scope has no members, the empty first result is kept.
				if (otherUserIds.Any())
				{
					Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeUserCollection otherAuthorizationScopeUsers = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetUsersAsync(null, null, otherUserIds, null, false);
					authorizationScopeUsers = otherAuthorizationScopeUsers;
				}
			}

			// Loads the scopes so that GetData can read item.AuthorizationScope.Name.
			await authorizationScopeUsers.LoadAuthorizationScopesAsync();

			foreach (Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeUser item in authorizationScopeUsers)
			{
				// A second link for the same user is appended on a new line, for example "Admin"
				// followed by "Reports (Inactive)".
				Zendenia.IdentityManager.Data.PluginUser user = result.Users.FindItemById(item.UserId);
				if (user != null)
					user.Data1 = user.Data1 + Environment.NewLine + GetData(item);
				else
				{
					result.Users.Add(item.UserId, GetData(item));
				}
			}

			return result;
		}

		public System.Threading.Tasks.Task InitializeAsync(string context)
		{
			// The match ignores case, so "https" contexts also go to the web service. That
			// connection reuses the identity manager's current authentication header. Clearing
			// first drops any connection added by an earlier call.
			if (context.StartsWith("http", StringComparison.OrdinalIgnoreCase))
			{
				Zendenia.AuthorizationManager.SystemContext.Current.DataPortalStrategyFacade.ServerConnections.Clear();
				Zendenia.AuthorizationManager.SystemContext.Current.AddWebServiceConnection(context, null);
				Zendenia.AuthorizationManager.SystemContext.Current.AuthenticationStrategy.CurrentAuthenticationHeader = Zendenia.IdentityManager.SystemContext.Current.AuthenticationStrategy.CurrentAuthenticationHeader;
			}
			else
			{
				Zendenia.AuthorizationManager.SystemContext.Current.DataPortalStrategyFacade.ServerConnections.Clear();
				Zendenia.AuthorizationManager.SystemContext.Current.AddSqlServerConnection(context, null);
			}
			// All work is synchronous, so an already-completed task is returned.
			return Task.FromResult(true);
		}

		/// <summary>
		/// Produces "Name", then " (Inactive)" for inactive links, then ": " plus the access time
		/// in yyyy-MM-dd HH:mm:ss when one exists.
		/// </summary>
		private string GetData(Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeUser item)
		{
			if (item == null)
				return null;
			string result = item.AuthorizationScope.Name;
			if (!item.IsActive)
				result += " (Inactive)";
			if (item.AccessTime == null)
				return result;
			return result + ": " + item.AccessTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
		}

		#endregion
	}
}
