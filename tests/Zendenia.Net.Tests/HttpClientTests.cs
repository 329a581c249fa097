/*
 * Drives the HTTP client from SystemContext's factory against a LocalServer that runs one handler
 * per request: Echo reports back what arrived and Fail answers with error statuses. The facts
 * check that settings turn into request headers, that bodies get a content type from their kind,
 * and that error responses become the project's exceptions. The proxy fact saves and reloads proxy
 * settings through user storage, then routes a request through a TcpListener acting as the proxy.
 * Static contexts are reset at the end so that later tests start fresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;
using Zendenia.Business;
using Zendenia.IO;
using Zendenia.Net.Mime;
using Zendenia.Security;

namespace Zendenia.Net.Tests
{
	public class HttpClientTests
	{
		/// <summary>
		/// The content type is always JSON, even for the plain 404 body; a reason phrase is set
		/// only when given.
		/// </summary>
		private static void Write(HttpListenerContext context, int status, string reason, string body)
		{
			context.Response.StatusCode = status;
			if (reason != null)
				context.Response.StatusDescription = reason;
			var bytes = Encoding.UTF8.GetBytes(body);
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Answers with what arrived: method, path, content type, body and the headers the settings set.
		/// </summary>
		private static void Echo(HttpListenerContext context)
		{
			var request = context.Request;
			// HEAD gets only a length and no body; the HEAD request below reads it back.
			if (request.HttpMethod == "HEAD")
			{
				context.Response.ContentLength64 = 1234;
				return;
			}
			var result = new Dictionary<string, string>
			{
				["Method"] = request.HttpMethod,
				["Url"] = request.Url.ToString(),
				["ContentType"] = request.ContentType,
				["Body"] = new StreamReader(request.InputStream).ReadToEnd()
			};
			// A header that was not sent comes out as null.
			foreach (var name in new[] { "Authorization", "Accept", "Accept-Language", "Range", "X-Client" })
				result[name] = request.Headers[name];
			Write(context, 200, null, JsonConvert.SerializeObject(result));
		}

		private static void Fail(HttpListenerContext context)
		{
			// The reason phrases carry the exception names the client maps to; 401 has none and
			// still becomes UnauthorizedException.
			switch (context.Request.Url.AbsolutePath)
			{
				case "/401":
					Write(context, 401, null, "{\"Title\":\"Sign in\",\"Message\":\"Token expired\"}");
					break;
				case "/403":
					Write(context, 403, "UnauthenticatedException", "{\"Title\":\"Who\",\"Message\":\"Unknown user\"}");
					break;
				case "/500":
					Write(context, 500, "BusinessException", "{\"Title\":\"Order\",\"Message\":\"Out of stock\",\"ErrorCode\":\"E17\"}");
					break;
				default:
					Write(context, 404, "Not Found", "nothing");
					break;
			}
		}

		/// <summary>
		/// Awaits the response, then reads its JSON body into a dictionary.
		/// </summary>
		private static async Task<Dictionary<string, string>> Echoed(Task<HttpResponse> response)
		{
			return await (await response).GetContentResolvedAsync<Dictionary<string, string>>();
		}

		[Fact]
		public async Task RequestsCarryTheirBodiesAndTheHeadersOfTheSettings()
		{
			using (var server = new LocalServer(Echo))
			{
				// The base address has no trailing slash, yet "items?id=1" resolves to app/items.
				var settings = new HttpClientSettings { BaseAddress = server.Address + "app", AuthenticationHeader = AuthenticationHeaderManager.NewBearerHeader("t0k"), Range = new RangeHeaderValue { From = 0, To = 99 } };
				settings.ResponseTypes.Add(MediaType.TextPlain, 0.5);
				settings.LanguageHeaders = new LanguageHeaderCollection { "de-CH", { "en", 0.8 } };
				settings.CustomHeaders.Add("X-Client", "tests");
				var client = SystemContext.Current.HttpClientFactory.GetHttpClient(settings);

				var get = await Echoed(client.GetAsync("items?id=1"));
				Assert.Equal(("GET", server.Address + "app/items?id=1", "Bearer t0k", "bytes=0-99", "tests"), (get["Method"], get["Url"], get["Authorization"], get["Range"], get["X-Client"]));
				// JSON is always accepted first, with text/plain added at quality 0.5.
				Assert.Equal("application/json, text/plain; q=0.5", get["Accept"]);
				// A language without a quality is written bare.
				Assert.Equal("de-CH, en; q=0.8", get["Accept-Language"]);

				var json = await Echoed(client.PostAsync("items", "{\"a\":1}"));
				Assert.Equal(("POST", "application/json; charset=utf-8", "{\"a\":1}"), (json["Method"], json["ContentType"], json["Body"]));
				// A dictionary is sent form-encoded, with the space turned into "+".
				var form = await Echoed(client.PostAsync("items", new Dictionary<string, string> { { "a", "1" }, { "b", "x y" } }));
				Assert.Equal(("application/x-www-form-urlencoded", "a=1&b=x+y"), (form["ContentType"], form["Body"]));
				// Changing the header on an existing client applies to its later requests.
				client.AuthenticationHeader = AuthenticationHeaderManager.NewBasicHeader("ann", "pw");
				var stream = await Echoed(client.PutAsync("items", new MemoryStream(Encoding.UTF8.GetBytes("streamed")), 4));
				Assert.Equal(("PUT", "streamed", "Basic YW5uOnB3"), (stream["Method"], stream["Body"], stream["Authorization"]));
				// A string body sent as XML gets text/xml with UTF-8.
				var xml = await Echoed(client.SendAsync("items", HttpMethod.Delete, "<a/>", MediaType.TextXml));
				Assert.Equal(("DELETE", "text/xml; charset=utf-8"), (xml["Method"], xml["ContentType"]));

				var head = await client.SendAsync("file", HttpMethod.Head);
				Assert.Equal(1234, head.Content.Headers.ContentLength);
			}
		}

		[Fact]
		public async Task ErrorResponsesBecomeTheProjectsExceptions()
		{
			using (var server = new LocalServer(Fail))
			{
				var client = SystemContext.Current.HttpClientFactory.GetHttpClient(new HttpClientSettings { BaseAddress = server.Address });

				// Reading the content throws as well, not only EnsureSuccessStatusCodeAsync.
				var unauthorized = await Assert.ThrowsAsync<UnauthorizedException>(async () => await (await client.GetAsync("401")).GetContentResolvedAsync<string>());
				var unauthenticated = await Assert.ThrowsAsync<UnauthenticatedException>(async () => await (await client.GetAsync("403")).EnsureSuccessStatusCodeAsync());
				var business = await Assert.ThrowsAsync<BusinessException>(async () => await (await client.PostAsync("500", "{}")).EnsureSuccessStatusCodeAsync());
				var other = await Assert.ThrowsAsync<HttpException>(async () => await (await client.GetAsync("404")).EnsureSuccessStatusCodeAsync());

				Assert.Equal(("Sign in", "Token expired"), (unauthorized.Title, unauthorized.Message));
				Assert.Equal(("Who", "Unknown user"), (unauthenticated.Title, unauthenticated.Message));
				// Title, message and error code are read from the JSON body.
				Assert.Equal(("Order", "Out of stock", "E17"), (business.Title, business.Message, business.ErrorCode));
				Assert.Equal(HttpStatusCode.NotFound, other.StatusCode);
			}
		}

		/// <summary>
		/// Stands for a proxy on a free loopback port: reads one request and answers "{}", handing back the request line.
		/// </summary>
		private static async Task<string> ProxyOnceAsync(TcpListener listener)
		{
			// Reads the request line, skips headers up to the blank line, then sends "{}" with a
			// length of 2 and Connection: close, so the client stops reading after it.
			using (var connection = await listener.AcceptTcpClientAsync())
			{
				var stream = connection.GetStream();
				var reader = new StreamReader(stream, Encoding.ASCII);
				var requestLine = await reader.ReadLineAsync();
				while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
				{
				}
				var answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: 2\r\nConnection: close\r\n\r\n{}");
				await stream.WriteAsync(answer, 0, answer.Length);
				return requestLine;
			}
		}

		[Fact]
		public async Task ProxyIsSavedLoadedAndUsed()
		{
			// A fresh folder for user storage, so the saved proxy file lands where the test can
			// check it.
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			SystemContext.Current.UserStorageManager = new StorageManager(new FileSystemStorage(folder));
			// Port 0 lets the system pick a free port, which the proxy address then reads back.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				var proxy = new ProxySettings { Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port, PreAuthenticate = true, Credentials = new CredentialsSettings { UserName = "ann", Password = "pw" } };
				var manager = SystemContext.Current.ProxyStrategyManager;
				manager.LoadProxy(proxy);
				await manager.SaveProxyAsync();
				// Loading null clears the current proxy but leaves the saved file in place.
				manager.LoadProxy((ProxySettings)null);
				Assert.Null(HttpSystemContext.Current.Proxy);

				// A new manager reads the saved settings back from storage.
				await new ProxyStrategyManager(new ProxyStrategy()).LoadProxyAsync(false);
				Assert.True(proxy.IsEqual(HttpSystemContext.Current.Proxy));
				var client = SystemContext.Current.HttpClientFactory.GetHttpClient(new HttpClientSettings());
				// The accept starts before the request is sent, so the listener is waiting for it.
				var requestLine = ProxyOnceAsync(listener);
				var response = await client.GetAsync("http://zendenia.test/remote");
				// A request through a proxy carries the absolute URL in its request line, so the
				// host name is never resolved.
				Assert.Equal((HttpStatusCode.OK, "GET http://zendenia.test/remote HTTP/1.1"), (response.StatusCode, await requestLine));

				manager.LoadProxy((ProxySettings)null);
				// Saving with no proxy deletes the saved file.
				await manager.SaveProxyAsync();
				Assert.False(System.IO.File.Exists(Path.Combine(folder, "proxy.json")));
			}
			finally
			{
				listener.Stop();
				// Clears the static contexts set up by this fact, so later tests build new ones.
				HttpSystemContext.Current = null;
				SystemContext.Current = null;
				Directory.Delete(folder, true);
			}
		}
	}
}
