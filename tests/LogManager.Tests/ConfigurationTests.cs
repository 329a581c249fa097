/*
 * Covers four parts of the log manager's configuration. The first is how an operation context
 * decides to run locally from the process type and the connection type. The second is saving and
 * loading the user configuration and the version through a swapped-in file storage. The third is
 * fetching a bearer token from a local HTTP listener when a server connection is opened. The last
 * is writing an Enterprise Library log entry that ends up as a LogScopeItem. Every test changes
 * SystemContext.Current, which all the tests share, so each one restores what it replaced in a
 * finally block.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Xunit;
using Zendenia.Data;
using Zendenia.IO;
using Zendenia.Logging;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Net.Services.V1;

namespace Zendenia.LogManager.Tests
{
	/// <summary>
	/// Routing, the user configuration, server connections and the Enterprise Library listener.
	/// </summary>
	public class ConfigurationTests
	{
		[Fact]
		public void RunLocalRoutesByProcessTypeAndConnectionType()
		{
			// A count request for log scopes, made with server criteria, is the operation whose
			// routing is checked.
			var context = Zendenia.Business.DataPortalManager.NewContext("LogScope", "GetCount", null, Portal.WithServer(new FetchCountCriteria<LogScopeField>()), 0L);
			// Each call reconfigures the portal first, so RunLocal sees only the process type and
			// the connection type passed in.
			Func<string, ConnectionType, bool> runLocal = (processType, connectionType) =>
			{
				Portal.Use(processType, connectionType, "http://127.0.0.1:1");
				return SystemContext.Current.ConfigurationContext.RunLocal(context);
			};

			// A server process always runs locally, a client runs locally against a network SQL
			// Server, and a client over remote access goes to the server.
			Assert.True(runLocal("Server", ConnectionType.RemoteAccess));
			Assert.True(runLocal("Client", ConnectionType.NetworkSqlServer));
			Assert.False(runLocal("Client", ConnectionType.RemoteAccess));
			// A worker has no connection to route through until WorkerServerConnection is set, and
			// until then RunLocal throws.
			Assert.Throws<ArgumentException>(() => runLocal("Worker", ConnectionType.RemoteAccess));
			SystemContext.Current.ConfigurationContext.WorkerServerConnection = SystemContext.Current.UserConfiguration.ServerConnections[0];
			try
			{
				Assert.False(runLocal("Worker", ConnectionType.RemoteAccess));
			}
			finally
			{
				// The worker connection is reset so that later tests see an unset shared context.
				SystemContext.Current.ConfigurationContext.WorkerServerConnection = null;
			}
			// The one connection serves a call without parameters too.
			context.OperationContext.Parameters = null;
			Assert.False(runLocal("Client", ConnectionType.RemoteAccess));
		}

		[Fact]
		public async Task UserConfigurationAndVersionAreSavedAndLoaded()
		{
			var localStorageManager = Zendenia.SystemContext.Current.LocalStorageManager;
			// A unique folder name per run keeps the files of parallel or earlier runs apart.
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Zendenia.SystemContext.Current.LocalStorageManager = new StorageManager(new FileSystemStorage(folder));
			try
			{
				// With no version file in the empty folder, the default "1.0" is returned.
				Assert.Equal("1.0", await SystemContext.Current.LoadVersionAsync());
				await SystemContext.Current.SaveVersionAsync("2.3");
				await SystemContext.Current.SaveUserConfigurationAsync(new UserConfiguration
				{
					Name = "Operations", StartPageId = PageType.LogScopes,
					ServerConnections = new ServerConnectionCollection
					{
						new ServerConnection { ServerConnectionId = 7, Name = "Production", ConnectionTypeId = ConnectionType.RemoteAccess, ServerAddress = "https://logs.example.org", UserId = "jane", IsLoaded = true },
						new ServerConnection { ServerConnectionId = 3, Name = "Archive", ConnectionTypeId = ConnectionType.NetworkSqlServer, ServerAddress = "db1", DataSource = "Logs" },
					},
				});
				// Passing null clears the configuration held in memory, so the next load has to
				// read the saved file.
				SystemContext.Current.LoadUserConfiguration((UserConfiguration)null);

				var configuration = await SystemContext.Current.LoadUserConfigurationAsync();
				Assert.Same(configuration, SystemContext.Current.UserConfiguration);
				Assert.Equal(("Operations", 1), (configuration.Name, configuration.UserConfigurationId));
				// Connection ids are renumbered from 1 in list order, so 7 becomes 1 and 3 becomes
				// 2. A connection without a user id stays null.
				Assert.Equal(new[] { (1, "Production", "jane"), (2, "Archive", null) }, configuration.ServerConnections.Select(o => (o.ServerConnectionId.Value, o.Name, o.UserId)));
				// IsLoaded is not kept across a save and load, so every connection comes back
				// unloaded.
				Assert.All(configuration.ServerConnections, o => Assert.False(o.IsLoaded));
				Assert.Equal("2.3", await SystemContext.Current.LoadVersionAsync());
				// A file that is not valid JSON does not throw. The load falls back to a
				// configuration named Default with no connections.
				System.IO.File.WriteAllText(Path.Combine(folder, "UserConfiguration.json"), "{ not json");
				Assert.Equal(("Default", 0), ((await SystemContext.Current.LoadUserConfigurationAsync()).Name, SystemContext.Current.UserConfiguration.ServerConnections.Count));
			}
			finally
			{
				Zendenia.SystemContext.Current.LocalStorageManager = localStorageManager;
				// The recursive delete removes the saved JSON and version files together with the
				// folder.
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public async Task ConnectingGetsTheTokenForTheUserIdAndLoadsTheScopes()
		{
			var tokenServer = new HttpListener();
			// The listener serves as the token endpoint on a free local port, and its prefix must
			// end in a slash to register.
			var tokenAddress = "http://127.0.0.1:" + Portal.FreePort() + "/token/";
			tokenServer.Prefixes.Add(tokenAddress);
			tokenServer.Start();
			try
			{
				var answer = Task.Run(async () =>
				{
					var context = await tokenServer.GetContextAsync();
					// The form-encoded request body is split into name and value pairs. The token
					// echoes the username, so the assert proves which user id was sent.
					var form = new StreamReader(context.Request.InputStream).ReadToEnd().Split('&').Select(o => o.Split('=')).ToDictionary(o => o[0], o => Uri.UnescapeDataString(o[1]));
					var json = Encoding.UTF8.GetBytes("{\"access_token\":\"token-for-" + form["username"] + "\",\"token_type\":\"Bearer\"}");
					context.Response.ContentType = "application/json";
					context.Response.OutputStream.Write(json, 0, json.Length);
					context.Response.Close();
				});
				var connection = Portal.Use(true);
				connection.Name = "Production";
				connection.UserId = "jane";
				connection.Password = "secret";
				connection.AuthorizationServer = tokenAddress;
				// A scope is saved on the portal's server connection before the server manager for
				// that connection is requested.
				await new LogScope(false, DataRowState.Added) { Name = "Index", ServerConnectionId = Portal.ServerId }.SaveItemAsync();

				// Getting the server manager opens the connection and makes the token request that
				// the listener answers.
				await ServerManagerFactory.GetServerManagerAsync(Portal.ServerId);
				// Awaiting the listener task makes sure the request was actually served and that
				// any failure inside it surfaces here.
				await answer;
				Assert.Equal(("token-for-jane", "Bearer"), (connection.AccessToken, connection.TokenType));
			}
			finally
			{
				tokenServer.Close();
			}
		}

		[Theory, InlineData(false), InlineData(true)]
		public async Task EnterpriseLibraryEntryIsSavedAsLogScopeItem(bool remote)
		{
			Portal.Use(remote);
			// The arguments are the message, the categories, priority 0, event id 1, the warning
			// severity and the title. Adding the theory value to the message keeps the local and
			// remote runs' entries apart.
			new LogWriterFactory().Create().Write("Payment declined for order " + remote, new[] { "Audit" }, 0, 1, TraceEventType.Warning, "Payment", null);

			// The search text matches only this run's message, and Single fails if the entry is
			// missing or was written twice.
			var item = (await Portal.DataPortal.LogScopeItemManager.GetEventItemsAsync(null, 77, null, null, "order " + remote, null)).Single();
			Assert.Equal(("Payment", EventType.Warning), (item.Title, item.EventTypeId));
			Assert.Equal(new[] { "Audit" }, item.LogScopeItemCategories.Select(o => o.Category));
		}
	}
}
