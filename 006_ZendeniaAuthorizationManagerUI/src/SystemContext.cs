/*
 * Holds one lazily created, process-wide UI context that carries a data portal, an entity cache
 * and an entity facade, and turns data from the lower-level AuthorizationManager context into UI
 * entities. User configurations are loaded or saved through that lower context and re-imported
 * into a new UI object whose changes are accepted. Server managers live in a collection that is
 * first pruned against the enabled, valid connections of the lower context's user configuration,
 * then topped up and initialized. Every server-loading method ends by publishing a
 * ServerManagerMessage through the MvvmCross messenger so subscribers can refresh.
 */
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.Entities.Model;
using Zendenia.AuthorizationManager.UI.Messaging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.UI
{
	/// <summary>
	/// System context
	/// </summary>
	public class SystemContext
	{
		#region SystemContext.Singleton

		/// <summary>
		/// Gets or sets the current context.
		/// </summary>
		public static SystemContext Current
		{
			get
			{
				// Double-checked locking: the outer check skips the lock once an instance exists,
				// and the inner check stops two threads that both saw null from each building a
				// context.
				if (_Current == null)
				{
					lock (_Mutex)
					{
						if (_Current == null)
						{
						_Current = new SystemContext
						{
							DataPortal = new Entities.Model.DataPortal(new AuthorizationManager.Model.Local.DataPortalFactory(), new AuthorizationManager.Model.Remote.DataPortalFactory()),
							EntityCache = new EntityCache(),
							EntityFacade = new EntityFacade(),
							};
						}
					}
				}
				return _Current;
			}
			set
			{
				// Taking the same lock keeps a replacement from interleaving with lazy creation;
				// assigning null makes the next read build a fresh default context.
				lock (_Mutex)
				{
					_Current = value;
				}
			}
		}

		private static readonly object _Mutex = new object();
		/// <summary>
		/// Volatile so a thread reading outside the lock sees the reference only after it has been
		/// published.
		/// </summary>
		private static volatile SystemContext _Current;

		#endregion
		#region SystemContext.Properties

		/// <summary>
		/// Gets or sets the data portal.
		/// </summary>
		public Entities.Model.DataPortal DataPortal { get; set; }
		/// <summary>
		/// Gets or sets the entity cache.
		/// </summary>
		public EntityCache EntityCache { get; set; }
		/// <summary>
		/// Gets or sets the entity facade.
		/// </summary>
		public EntityFacade EntityFacade { get; set; }

		/// <summary>
		/// Gets the server managers.
		/// </summary>
		public ServerManagerCollection ServerManagers
		{
			get
			{
				return _ServerManagers;
			}
			private set
			{
				_ServerManagers = value;
			}
		}
		private ServerManagerCollection _ServerManagers;
		/// <summary>
		/// Gets the user configuration.
		/// </summary>
		public UserConfiguration UserConfiguration
		{
			get
			{
				return _UserConfiguration;
			}
			private set
			{
				_UserConfiguration = value;
			}
		}
		private UserConfiguration _UserConfiguration;

		#endregion
		#region SystemContext.Methods

		private async Task LogOnAsync(bool logOff)
		{
			// With no authorize endpoint configured, the whole log-on is skipped and the caller
			// goes on unauthenticated.
			if (!String.IsNullOrWhiteSpace(AuthorizationManager.Security.SecurityManager.AuthorizeEndpoint))
			{
				// ok means the interactive dialog must be shown: always when logging off,
				// otherwise only when the strategy's silent log-on fails. Example: logOff false
				// and LogOnAsync returning true gives ok false, so no dialog.
				var ok = logOff;
				if (!ok)
				{
					var isAuthenticated = await AuthorizationManager.SystemContext.Current.AuthenticationStrategy.LogOnAsync();
					ok = !isAuthenticated;
				}
				if (ok)
				{
					var result = await Zendenia.UI.SystemContext.Current.DialogManager.LogOnAsync(AuthorizationManager.Security.SecurityManager.AuthorizeEndpoint, AuthorizationManager.Configuration.SettingsManager.STSClientIdResolved, "code id_token token", "openid profile email phone offline_access", "oob://localhost/wpfclient", AuthorizationManager.Configuration.SettingsManager.TwoFactorProvider, null, Security.SecurityManager.LogOffEndpoint, AuthorizationManager.SystemContext.Current.AuthenticationStrategy.TokenItem.IdentityToken, AuthorizationManager.Security.SecurityManager.AuthorityTokenEndpoint, AuthorizationManager.Configuration.SettingsManager.STSClientSecretResolved);
					var tokenResponse = result?.TokenResponse;
					// The response is saved even when it is null, such as when the dialog returns
					// no result, before the unauthorized exception is thrown.
					await AuthorizationManager.SystemContext.Current.AuthenticationStrategy.SaveTokenResponseAsync(tokenResponse);
					if (tokenResponse == null) throw new Zendenia.Security.UnauthorizedException();
				}
			}
		}
		/// <summary>
		/// Loads the server dashboard.
		/// </summary>
		/// <param name="logOn">if set to <c>true</c> log on.</param>
		/// <param name="logOff">if set to <c>true</c> [log off].</param>
		/// <returns></returns>
		public async Task LoadServerInfoAsync(bool logOn, bool logOff)
		{
			// Any exception, including UnauthorizedException from LogOnAsync, is swallowed, so the
			// message below is still published after a failed log-on or load.
			try
			{
				// Clears server content and resets the principal to a claimless "local" identity
				// first, so a failed log-on leaves that reset state in place.
				AuthorizationManager.SystemContext.Current.ServerContent = null;
				Zendenia.SystemContext.Current.PrincipalManager.InitializeCurrentPrincipal("local", Enumerable.Empty<Zendenia.Security.Claim>());

				if (logOn)
				{
					await LogOnAsync(logOff);
				}

				var tasks = new List<Task>();
				tasks.Add(AuthorizationManager.SystemContext.Current.LoadServerContentAsync(false));

				await Task.WhenAll(tasks);
			}
			catch { }

			var message = new ServerManagerMessage(this);
			Mvx.Resolve<IMvxMessenger>().Publish(message);
		}

		/// <summary>
		/// Loads the server manager.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public async Task<ServerManagerCollection> LoadServerManagerAsync(AuthorizationManager.Data.IServerConnection connection)
		{
			if (ServerManagers == null) ServerManagers = new Entities.ServerManagerCollection();
			var count = ServerManagers.Count;
			// Walks backwards so Remove does not shift the indexes still to be visited; a manager
			// is dropped when its connection is missing, disabled or invalid.
			for (var num = count - 1; num >= 0; num--)
			{
				var item = ServerManagers[num];
				var serverConnection = AuthorizationManager.SystemContext.Current.UserConfiguration.ServerConnections.Items.Where(x => x.ServerConnectionId == item.ServerConnectionId && x.IsEnabled).FirstOrDefault();
				if (serverConnection == null)
				{
					ServerManagers.Remove(item);
				}
				else if (!SystemContextConfig.Current.EntityFacade.ServerConnectionManager.IsValid(serverConnection))
				{
					ServerManagers.Remove(item);
				}
			}
			// Only the given connection is added or initialized; when it is disabled or invalid,
			// the call just prunes and publishes.
			if (connection.IsEnabled && SystemContextConfig.Current.EntityFacade.ServerConnectionManager.IsValid(connection))
			{
				var item = ServerManagers.Where(x => x.ServerConnectionId == connection.ServerConnectionId).FirstOrDefault();
				if (item != null)
				{
					// An existing manager is re-initialized only when its connection is not marked
					// loaded; IsLoaded is set after InitializeAsync completes, so a throwing
					// initialization leaves it false.
					if (!connection.IsLoaded)
					{
						await item.InitializeAsync();
						connection.IsLoaded = true;
					}
				}
				else
				{
					// ServerConnectionId.Value throws if the id is null.
					item = ServerManagerFactory.GetServerManager(connection.ServerConnectionId.Value);
					await item.InitializeAsync();
					ServerManagers.Add(item);
					connection.IsLoaded = true;
				}
			}


			var message = new ServerManagerMessage(this);
			Mvx.Resolve<IMvxMessenger>().Publish(message);
			return ServerManagers;
		}
		public async Task<ServerManagerCollection> LoadServerManagersAsync()
		{
			if (ServerManagers == null) ServerManagers = new Entities.ServerManagerCollection();
			var count = ServerManagers.Count;
			for (var num = count - 1; num >= 0; num--)
			{
				var item = ServerManagers[num];
				var serverConnection = AuthorizationManager.SystemContext.Current.UserConfiguration.ServerConnections.Items.Where(x => x.ServerConnectionId == item.ServerConnectionId && x.IsEnabled).FirstOrDefault();
				if (serverConnection == null)
				{
					ServerManagers.Remove(item);
				}
				else if (!SystemContextConfig.Current.EntityFacade.ServerConnectionManager.IsValid(serverConnection))
				{
					ServerManagers.Remove(item);
				}
			}
			// Second pass: each enabled, valid connection without a manager gets one, and its
			// IsLoaded is cleared so the third pass initializes it.
			count = AuthorizationManager.SystemContext.Current.UserConfiguration.ServerConnections.Items.Count;
			for (var num = 0; num < count; num++)
			{
				var connection = AuthorizationManager.SystemContext.Current.UserConfiguration.ServerConnections.Items[num];
				if (!connection.IsEnabled) continue;
				if (!SystemContextConfig.Current.EntityFacade.ServerConnectionManager.IsValid(connection)) continue;
				var item = ServerManagers.Where(x => x.ServerConnectionId == connection.ServerConnectionId).FirstOrDefault();
				if (item == null)
				{
					item = ServerManagerFactory.GetServerManager(connection.ServerConnectionId.Value);
					ServerManagers.Add(item);
					connection.IsLoaded = false;
				}
			}
			var tasks = new List<Task>();
			count = AuthorizationManager.SystemContext.Current.UserConfiguration.ServerConnections.Items.Count;
			for (var num = 0; num < count; num++)
			{
				var connection = AuthorizationManager.SystemContext.Current.UserConfiguration.ServerConnections.Items[num];
				if (!connection.IsEnabled) continue;
				if (!SystemContextConfig.Current.EntityFacade.ServerConnectionManager.IsValid(connection)) continue;
				var item = ServerManagers.Where(x => x.ServerConnectionId == connection.ServerConnectionId).FirstOrDefault();
				if (item == null) continue;
				// IsLoaded is set as soon as the task is queued, before it finishes, so a failing
				// initialization still leaves the connection marked loaded while WhenAll rethrows.
				if(!connection.IsLoaded)
				{
					tasks.Add(item.InitializeAsync());
					connection.IsLoaded = true;
				}
			}
			if (tasks.Count > 0)
			{
				// ConfigureAwait(false) lets the publish and return run on a thread-pool thread
				// instead of the caller's context.
				await Task.WhenAll(tasks).ConfigureAwait(false);
			}

			var message = new ServerManagerMessage(this);
			Mvx.Resolve<IMvxMessenger>().Publish(message);
			return ServerManagers;
		}
		/// <summary>
		/// Loads the user configuration
		/// </summary>
		/// <param name="content"></param>
		/// <returns></returns>
		public UserConfiguration LoadUserConfiguration(string content)
		{
			// The lower context parses the string; its result is copied with FullCopyAll into a
			// new entity, and AcceptChanges marks it unchanged before it replaces the current
			// configuration.
			var dataItem = AuthorizationManager.SystemContext.Current.LoadUserConfiguration(content);
			var item = new UserConfiguration();
			item.Import(dataItem, Zendenia.Data.CopySettings.FullCopyAll());
			item.AcceptChanges();
			UserConfiguration = item;

			return UserConfiguration;
		}
		/// <summary>
		/// Loads the user configuration
		/// </summary>
		/// <param name="configuration"></param>
		/// <returns></returns>
		public UserConfiguration LoadUserConfiguration(AuthorizationManager.Data.IUserConfiguration configuration)
		{
			// The incoming configuration is copied into a service data object with FullCopyCurrent
			// before the lower context receives it.
			var dataItem = new Net.Services.V1.UserConfiguration();
			dataItem.Import(configuration, Zendenia.Data.CopySettings.FullCopyCurrent());
			dataItem = AuthorizationManager.SystemContext.Current.LoadUserConfiguration(dataItem);
			var item = new UserConfiguration();
			item.Import(dataItem, Zendenia.Data.CopySettings.FullCopyAll());
			item.AcceptChanges();
			UserConfiguration = item;

			return UserConfiguration;
		}
		/// <summary>
		/// Unlike the synchronous overloads, the property is assigned the new empty entity before
		/// the import runs.
		/// </summary>
		public async Task<UserConfiguration> LoadUserConfigurationAsync()
		{
			var dataItem = await AuthorizationManager.SystemContext.Current.LoadUserConfigurationAsync();
			UserConfiguration = new Entities.UserConfiguration();
			UserConfiguration.Import(dataItem, Zendenia.Data.CopySettings.FullCopyAll());
			UserConfiguration.AcceptChanges();

			return UserConfiguration;
		}
		/// <summary>
		/// Saves the user configuration.
		/// </summary>
		/// <param name="configuration">The configuration.</param>
		/// <param name="loadServerManagers">if set to <c>true</c> [load server managers].</param>
		/// <returns></returns>
		public async Task<UserConfiguration> SaveUserConfigurationAsync(UserConfiguration configuration, bool loadServerManagers)
		{
			var dataItem = new Net.Services.V1.UserConfiguration();
			// The UI configuration is copied into a service data object; the object returned by
			// the save, not the argument, becomes the new UserConfiguration.
			dataItem.Import(configuration, Zendenia.Data.CopySettings.FullCopyCurrent());
			var dataItem1 = await AuthorizationManager.SystemContext.Current.SaveUserConfigurationAsync(dataItem);
			UserConfiguration = GetItem(dataItem1, configuration);

			// Reloading afterwards prunes managers of connections the save disabled or removed and
			// initializes any new ones.
			if (loadServerManagers)
			{
				await LoadServerManagersAsync();
			}

			return UserConfiguration;
		}

		/// <summary>
		/// Builds a new entity from the data item with FullCopyAll and accepts its changes; only
		/// dataItem is read.
		/// </summary>
		private static UserConfiguration GetItem(AuthorizationManager.Data.IUserConfiguration dataItem, UserConfiguration configuration)
		{
			var item = new UserConfiguration();
			item.Import(dataItem, Zendenia.Data.CopySettings.FullCopyAll());
			item.AcceptChanges();

			return item;
		}

		#endregion
	}
}
