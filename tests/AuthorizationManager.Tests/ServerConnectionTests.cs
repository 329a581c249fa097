/*
 * Checks that a new server connection, after InitializeNewValues for its type, is invalid until it
 * names what that type needs: a data source for a local connection, a remote address for a remote
 * one. It also checks the connection string each type yields.
 */
using Xunit;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Net.Services.V1;

namespace Zendenia.AuthorizationManager.Tests
{
	public class ServerConnectionTests
	{
		[Fact]
		public void ANewConnectionIsValidOnceItNamesWhatItsTypeNeeds()
		{
			var manager = SystemContext.Current.ConfigEntityFacade.ServerConnectionManager;

			var local = new ServerConnection();
			manager.InitializeNewValues(local, ConnectionType.Local);
			Assert.Equal(("** New Server **", true, "localhost"), (local.Name, local.IsEnabled, local.ServerAddress));
			Assert.False(manager.IsValid(local));
			// A local connection with no data source has no connection string at all.
			Assert.Null(ConnectionTypeManager.GetServerConnectionString(local));
			local.DataSource = "Authorization";
			Assert.True(manager.IsValid(local));
			// With no user id, integrated security is used.
			Assert.Contains("provider connection string=\"data source=localhost;initial catalog=Authorization;persist security info=True;Integrated Security=true;", ConnectionTypeManager.GetServerConnectionString(local));
			local.UserId = "sa";
			local.Password = "secret";
			// Once a user id and password are set, they are written into the string.
			Assert.Contains(";user id=sa;password=secret;", ConnectionTypeManager.GetServerConnectionString(local));

			var remote = new ServerConnection();
			manager.InitializeNewValues(remote, ConnectionType.Remote);
			Assert.False(manager.IsValid(remote));
			remote.ServerRemoteAddress = "https://authorization.example";
			Assert.True(manager.IsValid(remote));
			// A valid remote connection yields an empty string rather than null.
			Assert.Equal(string.Empty, ConnectionTypeManager.GetServerConnectionString(remote));
		}
	}
}
