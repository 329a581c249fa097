/*
 * Tests how a data portal strategy chooses between a local database connection and a remote web
 * service, and how a remote call is retried once after a token refresh. The constructor starts a
 * LocalServer that sends every request to Answer. Answer hands /token requests to
 * TokenStrategy.Answer and logs all other requests in _Requests, granting only the bearer token
 * "new". The first test sets up connections and then changes the master. The second test drives
 * GetResultAsync through an accepted refresh and a refused one, then compares the whole request
 * log. Each test instance gets its own server, which Dispose closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.DataPortal;
using Zendenia.Net;
using Zendenia.Net.Tests;
using Zendenia.Security;

namespace Zendenia.Web.Tests
{
	/// <summary>
	/// 010's strategy: the connection a call takes, and what a local or a remote call gets from it.
	/// </summary>
	public sealed class DataPortalStrategyTests : IDisposable
	{
		/// <summary>
		/// A host's storage manager factory, named by type in the connection; keeps the connection string it got.
		/// </summary>
		public sealed class StorageManagerFactory : IStorageManagerFactory
		{
			/// <summary>
			/// Returns a new StorageManager on each call, so the first test can read back the exact
			/// context string the strategy built from the connection settings.
			/// </summary>
			public IStorageManager GetStorageManager(string context) { return new StorageManager { Context = context }; }
		}
		public sealed class StorageManager : IStorageManager
		{
			public string Context;
		}

		/// <summary>
		/// Requests in arrival order. A token call is logged as "token"; any other request is
		/// logged as its method, path, Authorization header and body joined by spaces.
		/// </summary>
		private readonly List<string> _Requests = new List<string>();
		private readonly LocalServer _Server;

		public DataPortalStrategyTests()
		{
			// The listener calls Answer once for each request it receives.
			_Server = new LocalServer(Answer);
		}

		/// <summary>
		/// The service accepts only the refreshed token.
		/// </summary>
		private void Answer(HttpListenerContext context)
		{
			var request = context.Request;
			// Token endpoint calls are answered and logged only as "token", so the log shows where
			// a refresh fell between two service calls.
			if (TokenStrategy.Answer(context))
			{
				_Requests.Add("token");
				return;
			}
			// An empty body leaves a trailing space in the entry, as in the GET line the second
			// test expects.
			_Requests.Add(request.HttpMethod + " " + request.Url.AbsolutePath + " " + request.Headers["Authorization"] + " " + new StreamReader(request.InputStream).ReadToEnd());
			// Any Authorization value other than "Bearer new" gets 401, including a missing
			// header. This refusal is what makes the strategy refresh.
			context.Response.StatusCode = request.Headers["Authorization"] == "Bearer new" ? 200 : 401;
			// The body is a JSON string literal, so the content resolves to the string done.
			var bytes = Encoding.UTF8.GetBytes("\"done\"");
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		public void Dispose()
		{
			_Server.Dispose();
		}

		[Fact]
		public void TheFirstOrTheMasterConnectionDecidesWhetherACallRunsLocally()
		{
			var strategy = new DataPortalStrategy();
			// Added first, so this SQL Server connection decides the route while no master is set.
			// The provider string holds an empty ";;" segment, which the expected context below no
			// longer contains.
			var local = strategy.ServerConnections.AddSqlServerConnection(typeof(StorageManagerFactory).AssemblyQualifiedName, "Zendenia.Data.TransactionScopeFactory, Zendenia.Data", "Server=srv;Database=db;;", "Zendenia.LogManager.Data.Entity", "main", null);
			// RequiresNew with suppressed async flow; the scope opened further down must still set
			// an ambient transaction.
			local.TransactionSettings = new TransactionSettings { ScopeOption = TransactionScopeOption.RequiresNew, AsyncFlowOption = TransactionScopeAsyncFlowOption.Suppress };
			// Added second under the key "web", so it has no effect until it is made master.
			strategy.ServerConnections.AddWebServiceConnection(_Server.Address, null, "web", null);

			// With no master, the first connection (the SQL one) makes every call local, whatever
			// name is passed.
			Assert.True(strategy.RunLocal("any"));
			Assert.Equal("metadata=res://Zendenia.LogManager.Data.Entity/Model.Model.csdl|res://Zendenia.LogManager.Data.Entity/Model.Model.ssdl|res://Zendenia.LogManager.Data.Entity/Model.Model.msl;provider=System.Data.SqlClient;"
				+ "provider connection string=\"Server=srv;Database=db;MultipleActiveResultSets=True;App=EntityFramework;\"", ((StorageManager)strategy.GetStorageManager("any")).Context);
			// For a SQL connection, the description is the server and the database joined by a
			// slash.
			Assert.Equal("srv/db", strategy.GetConnectionDescription("any"));
			using (var scope = strategy.GetTransactionScope("any"))
			{
				// A current transaction inside the using block shows that the transaction settings
				// produced an active scope.
				Assert.NotNull(System.Transactions.Transaction.Current);
				scope.Complete();
			}

			// Looking up "WEB" finds the connection stored as "web"; if it did not, the master
			// would stay null and the call would still run locally.
			strategy.MasterServerConnection = strategy.ServerConnections.FindServerConnectionByKey("WEB");
			Assert.False(strategy.RunLocal("any"));
			// A remote master has no storage manager, so null comes back.
			Assert.Null(strategy.GetStorageManager("any"));
			// For a web connection, the description is its address.
			Assert.Equal(_Server.Address, strategy.GetConnectionDescription("any"));
		}

		[Fact]
		public async Task ARemoteCallSendsTheTokenAndIsSentOnceMoreAfterARefresh()
		{
			var strategy = new DataPortalStrategy();
			// r1 is the refresh token the token endpoint accepts.
			var token = new TokenStrategy(_Server.Address + "token", "r1");
			// The "app" suffix on the service address appears as the /app prefix in the logged
			// paths.
			strategy.ServerConnections.AddWebServiceConnection(_Server.Address + "app", token);
			IDataPortalContext context = null;

			var client = strategy.GetHttpClient(context);
			// The first send goes with Bearer old and gets 401. The refresh then trades r1 for
			// new, and the same body is sent once more; these are the first three log entries.
			var response = await strategy.GetResultAsync(context, client, "api/V1/Log/GetItems", "{\"Id\":1}");
			Assert.Equal("done", await response.GetContentResolvedAsync<string>());

			// A refused refresh leaves the 401 as it is and sends nothing more.
			token.LoadTokenItem(new TokenItem { RefreshToken = "r0" });
			// After the first refresh the client holds Bearer new, so it is set back to old to
			// force another 401. The token strategy now holds r0, which the endpoint answers with
			// invalid_grant.
			client.AuthenticationHeader = new AuthenticationHeader { Scheme = "Bearer", Parameter = "old" };
			// A null body turns the call into a GET, logged with an empty body.
			Assert.Equal(HttpStatusCode.Unauthorized, (await strategy.GetResultAsync(context, client, "api/V1/Log/GetItem", null)).StatusCode);

			// Exactly five entries, so no resend follows the refused refresh.
			Assert.Equal(new[]
			{
				"POST /app/api/V1/Log/GetItems Bearer old {\"Id\":1}",
				"token",
				"POST /app/api/V1/Log/GetItems Bearer new {\"Id\":1}",
				"GET /app/api/V1/Log/GetItem Bearer old ",
				"token"
			}, _Requests);
		}
	}

	/// <summary>
	/// An application's token strategy (token endpoint and client of its own), holding the token "old"
	/// and a refresh token; the token endpoint trades the refresh token "r1" for the token "new".
	/// </summary>
	internal sealed class TokenStrategy : AuthenticationStrategyBase
	{
		/// <summary>
		/// The token URL, which the base class reads through AuthorityTokenEndpoint.
		/// </summary>
		private readonly string _Endpoint;

		public TokenStrategy(string endpoint, string refreshToken) : base(false)
		{
			_Endpoint = endpoint;
			this.LoadTokenItem(new TokenItem { RefreshToken = refreshToken });
			// Every service here refuses "old", so the first call made with this strategy always
			// ends in a refresh.
			this.CurrentAuthenticationHeader = new AuthenticationHeader { Scheme = "Bearer", Parameter = "old" };
		}

		protected override string AuthorityTokenEndpoint { get { return _Endpoint; } }
		/// <summary>
		/// The endpoint below never checks the client id or secret; only the refresh token decides
		/// the answer.
		/// </summary>
		protected override string ClientId { get { return "client"; } }
		protected override string ClientSecret { get { return "secret"; } }

		/// <summary>
		/// Answers a request to /token; false for any other request.
		/// </summary>
		public static bool Answer(HttpListenerContext context)
		{
			// Only the path is compared, so a /token request to any of the local servers in these
			// tests is answered here, whatever its method.
			if (context.Request.Url.AbsolutePath != "/token")
				return false;
			var form = new StreamReader(context.Request.InputStream).ReadToEnd();
			// The form body is only searched for refresh_token=r1; any other refresh token, such
			// as r0, gets invalid_grant.
			var body = form.Contains("refresh_token=r1")
				? "{\"access_token\":\"new\",\"token_type\":\"Bearer\",\"expires_in\":3600,\"refresh_token\":\"r2\"}"
				: "{\"error\":\"invalid_grant\"}";
			// 400 for the error body; 200 for a Bearer token that also carries a new refresh
			// token.
			context.Response.StatusCode = body.Contains("error") ? 400 : 200;
			context.Response.ContentType = "application/json";
			var bytes = Encoding.UTF8.GetBytes(body);
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			// True tells the calling Answer that the response is written and that it must not
			// handle the request further.
			return true;
		}
	}
}
