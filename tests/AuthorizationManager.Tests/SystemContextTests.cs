/*
 * These tests run against the global system context, replacing its storage managers, user
 * configuration, process type and server connections and restoring them in finally blocks. Because
 * the state is process-wide, the class belongs to a named xUnit collection, whose tests do not run
 * in parallel. The first test saves and reloads the version and the user configuration in a
 * temporary folder. The second checks whether a data portal call runs locally or remotely, by
 * process type and by connection. The third logs on with a stored refresh token against a local
 * HTTP server and checks the bearer header that a later web service call sends.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Net.Services.V1;
using Zendenia.Data;
using Zendenia.IO;
using File = System.IO.File;
using Zendenia.Net.Tests;

namespace Zendenia.AuthorizationManager.Tests
{
	/// <summary>
	/// The user configuration and version files, the routing of the data portal strategies and the
	/// log-on with the stored token.
	/// </summary>
	[Collection("Master server connection")]
	public class SystemContextTests
	{
		[Fact]
		public async Task UserConfigurationAndVersionAreSavedAndLoaded()
		{
			var localStorageManager = Zendenia.SystemContext.Current.LocalStorageManager;
			// A new empty folder per run, so no version or configuration file exists yet.
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Zendenia.SystemContext.Current.LocalStorageManager = new StorageManager(new FileSystemStorage(folder));
			try
			{
				// With no version file, the version loads as 1.0.
				Assert.Equal("1.0", await SystemContext.Current.LoadVersionAsync());
				await SystemContext.Current.SaveVersionAsync("2.1");
				await SystemContext.Current.SaveUserConfigurationAsync(new UserConfiguration
				{
					Name = "Admin", StartPageId = PageType.System, STSAddress = "https://sts.example.org",
					ServerConnections = new ServerConnectionCollection
					{
						new ServerConnection { ServerConnectionId = 8, Name = "Service", ConnectionTypeId = ConnectionType.Remote, ServerRemoteAddress = "https://scopes.example.org", IsEnabled = true, IsLoaded = true },
						new ServerConnection { Name = "Database", ConnectionTypeId = ConnectionType.Local, ServerAddress = "db1", DataSource = "Scopes" },
					},
				});
				// Loading null drops the configuration held in memory, so the load below must read
				// it back from the saved file.
				SystemContext.Current.LoadUserConfiguration((UserConfiguration)null);

				var configuration = await SystemContext.Current.LoadUserConfigurationAsync();
				Assert.Same(configuration, SystemContext.Current.UserConfiguration);
				// The configuration id was never set, yet it comes back as 1.
				Assert.Equal(("Admin", 1, PageType.System), (configuration.Name, configuration.UserConfigurationId, configuration.StartPageId));
				// The second connection had no id and comes back with 9, after the first
				// connection's 8; its IsEnabled stays false.
				Assert.Equal(new[] { (8, "Service", ConnectionType.Remote, true), (9, "Database", ConnectionType.Local, false) }, configuration.ServerConnections.Select(o => (o.ServerConnectionId.Value, o.Name, o.ConnectionTypeId, o.IsEnabled)));
				// IsLoaded is not kept across a save and load, so it comes back false even where
				// it was saved as true.
				Assert.All(configuration.ServerConnections, o => Assert.False(o.IsLoaded));
				// Loading the configuration also sets the token endpoint, built from the STS
				// address.
				Assert.Equal("https://sts.example.org/connect/token", Security.SecurityManager.AuthorityTokenEndpoint);
				Assert.Equal("2.1", await SystemContext.Current.LoadVersionAsync());
				File.WriteAllText(Path.Combine(folder, "UserConfiguration.json"), "{ not json");
				// A file that is not JSON makes the load fall back to a default configuration
				// named Default that starts on Security and has no connections.
				Assert.Equal(("Default", PageType.Security, 0), ((await SystemContext.Current.LoadUserConfigurationAsync()).Name, SystemContext.Current.UserConfiguration.StartPageId, SystemContext.Current.UserConfiguration.ServerConnections.Count));
			}
			finally
			{
				// Restored even when an assert fails, so later tests get the original storage.
				Zendenia.SystemContext.Current.LocalStorageManager = localStorageManager;
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public async Task ACallRunsLocallyOrRemotelyByTheConnectionTypeOfItsServer()
		{
			var settings = Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings;
			// No master connection, so routing depends only on the process type and on the
			// connections in the user configuration.
			SystemContext.Current.ConfigurationContext.MasterServerConnection = null;
			SystemContext.Current.UserConfiguration = new UserConfiguration
			{
				ServerConnections = new ServerConnectionCollection
				{
					new ServerConnection { ServerConnectionId = 1, ConnectionTypeId = ConnectionType.Local, Provider = "System.Data.SqlClient", ServerAddress = "db1", DataSource = "Scopes" },
					new ServerConnection { ServerConnectionId = 2, ConnectionTypeId = ConnectionType.Remote, ServerRemoteAddress = "http://127.0.0.1:1" },
				}
			};
			// Builds a GetItems context for scopes whose criteria name a server connection id, or
			// name none when the id is null. Only the strategy's decision is asked for; no call is
			// made.
			Func<int?, bool> runLocal = id => SystemContext.Current.DataPortalStrategy.RunLocal(Zendenia.Business.DataPortalManager.NewContext("AuthorizationScope", "GetItems", null,
				id == null ? CriteriaManager.NewFetchListCriteria<Data.Fields.AuthorizationScopeField, Data.Relations.AuthorizationScopeRelation>() : ParameterManager.GetAuthorizationScopeFetchListCriteria(id.Value), (AuthorizationScopeCollection)null));
			settings[ParameterManager.ProcessTypeParameterName] = "Client";
			try
			{
				// A client takes the connection named by the call; only a remote one goes to the web service.
				Assert.True(runLocal(1));
				// A client sends a call to the web service only when the named connection is
				// remote.
				Assert.False(runLocal(2));
				// When no connection is named, a client cannot choose one, and RunLocal throws
				// ArgumentException.
				Assert.Throws<ArgumentException>(() => runLocal(null));
				// A server process runs every call locally, even one that names the remote
				// connection 2.
				settings[ParameterManager.ProcessTypeParameterName] = "Server";
				Assert.True(runLocal(2));

				// A connection that a host adds to the facade routes every call.
				SystemContext.Current.AddWebServiceConnection("http://127.0.0.1:1", "service");
				// Once the facade has that connection, even a call that names local connection 1
				// goes remote.
				Assert.False(runLocal(1));
				// After InitializeSqlServer, the facade's data portal saves to and reads from that
				// database, as the round trip of the scope named Facade shows.
				SystemContext.Current.InitializeSqlServer("Server=db1;Database=Facade");
				await SystemContext.Current.DataPortal.AuthorizationScopeManager.SaveItemAsync(new AuthorizationScope(true, DataRowState.Added) { Name = "Facade" });
				Assert.Equal("Facade", (await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync()).Single().Name);
			}
			finally
			{
				settings[ParameterManager.ProcessTypeParameterName] = null;
				// Clears the connections the facade gained, so later tests route as before.
				SystemContext.Current.DataPortalStrategyFacade.ServerConnections.Clear();
			}
		}

		[Fact]
		public async Task LogOnWithTheStoredTokenGivesTheHeaderThatAWebServiceConnectionSends()
		{
			// Holds the Authorization header of the last request made outside the token endpoint.
			string authorization = null;
			// The Basic header that the token endpoint requires before it issues new tokens.
			var client = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("client:secret"));
			using (var server = new LocalServer(context =>
			{
				var request = context.Request;
				var form = new StreamReader(request.InputStream).ReadToEnd();
				string json;
				// Any path other than the token endpoint acts as the web service: it records the
				// header and returns one scope named Sales.
				if (request.Url.AbsolutePath != "/sts/connect/token")
				{
					authorization = request.Headers["Authorization"];
					json = "{\"Items\":[{\"AuthorizationScopeId\":5,\"Name\":\"Sales\"}]}";
				}
				else if (form.Contains("refresh_token=r1") && request.Headers["Authorization"] == client)
					json = "{\"access_token\":\"a2\",\"token_type\":\"Bearer\",\"refresh_token\":\"r2\"}";
				else
				{
					// Reached by every token request except one that sends refresh token r1 with
					// the client's Basic header; that request gets access token a2 and refresh
					// token r2.
					context.Response.StatusCode = 400;
					json = "{\"error\":\"invalid_grant\"}";
				}
				var bytes = Encoding.UTF8.GetBytes(json);
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			}))
			{
				var userStorageManager = Zendenia.SystemContext.Current.UserStorageManager;
				var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(folder);
				// The stored token file holds only the refresh token r1, which log-on must
				// exchange for new tokens.
				File.WriteAllText(Path.Combine(folder, "token.json"), "{\"RefreshToken\":\"r1\"}");
				Zendenia.SystemContext.Current.UserStorageManager = new StorageManager(new FileSystemStorage(folder));
				// The token endpoint is derived from this address, which here points at the local
				// server's /sts path.
				SystemContext.Current.UserConfiguration = new UserConfiguration { STSAddress = server.Address + "sts" };
				try
				{
					// LogOnAsync sends the stored refresh token. It makes access token a2 the
					// current header and writes the new refresh token r2 back to the file.
					Assert.True(await SystemContext.Current.AuthenticationStrategy.LogOnAsync());
					Assert.Equal("a2", Zendenia.SystemContext.Current.AuthenticationStrategyManager.CurrentAuthenticationHeader.Parameter);
					Assert.Contains("r2", File.ReadAllText(Path.Combine(folder, "token.json")));

					SystemContext.Current.AddWebServiceConnection(server.Address, "service");
					Assert.Equal("Sales", (await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync()).Single().Name);
					// A web service connection added after log-on sends the current token as a
					// Bearer header.
					Assert.Equal("Bearer a2", authorization);
				}
				finally
				{
					SystemContext.Current.DataPortalStrategyFacade.ServerConnections.Clear();
					Zendenia.SystemContext.Current.UserStorageManager = userStorageManager;
					Directory.Delete(folder, true);
				}
			}
		}
	}
}
