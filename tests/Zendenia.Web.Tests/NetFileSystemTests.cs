/*
 * Checks the exact requests NetFileSystem sends and how it reads their answers, against a
 * LocalServer whose Answer serves the file routes for a single ten-byte file a/x.txt. Answer logs
 * each request as its method, action and body in _Requests. Each test compares that log in order,
 * so the sequence of calls is part of what is tested. TokenStrategy.Answer serves /token, and the
 * File/Exists case needs the refreshed token once a strategy is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using Zendenia.IO;
using Zendenia.Net;
using Zendenia.Net.Tests;
using FileAccess = Zendenia.IO.FileAccess;
using FileMode = Zendenia.IO.FileMode;
using SearchOption = Zendenia.IO.SearchOption;

namespace Zendenia.Web.Tests
{
	/// <summary>
	/// 011's NetFileSystem against a service on this machine that answers 026's routes.
	/// </summary>
	public sealed class NetFileSystemTests : IDisposable
	{
		/// <summary>
		/// Actions are found by cutting this prefix off the path, so every request must target
		/// store s1.
		/// </summary>
		private const string Route = "/api/V1/NetFileSystem/s1/";
		private readonly byte[] _Content = Encoding.ASCII.GetBytes("0123456789");
		private readonly List<string> _Requests = new List<string>();
		private readonly LocalServer _Server;
		private readonly NetFileSystem _FileSystem;

		public NetFileSystemTests()
		{
			_Server = new LocalServer(Answer);
			_FileSystem = new NetFileSystem { BaseAddress = _Server.Address, StoreId = "s1" };
		}

		/// <summary>
		/// Answers as 026 would for one file a/x.txt of ten bytes; File/Exists wants the refreshed token.
		/// </summary>
		private void Answer(HttpListenerContext context)
		{
			var request = context.Request;
			if (TokenStrategy.Answer(context))
			{
				_Requests.Add("token");
				return;
			}
			var body = new StreamReader(request.InputStream).ReadToEnd();
			// Substring needs every path other than /token to start with Route.
			var action = request.Url.AbsolutePath.Substring(Route.Length);
			_Requests.Add(request.HttpMethod + " " + action + " " + body);
			var status = 200;
			var answer = "true";
			switch (request.HttpMethod + " " + action)
			{
				// HEAD gets only the length 10 and no body; the return skips the status and body
				// written below.
				case "HEAD File/Read/a/x.txt":
					context.Response.ContentLength64 = _Content.Length;
					return;
				case "POST File/Read":
					var range = JObject.Parse(body);
					// Serves exactly Position and Length from the posted JSON; for example,
					// Position 6 and Length 4 give 6789. The client clips its reads, as the later
					// 100-byte read that asks for only 4 bytes shows.
					answer = Encoding.ASCII.GetString(_Content, (int)range["Position"], (int)range["Length"]);
					break;
				case "POST File/GetSize":
					answer = "10";
					break;
				case "POST File/Exists":
					// A token is required only once an authentication strategy is set; the other
					// tests run without one and get 200.
					if (_FileSystem.AuthenticationStrategy != null && request.Headers["Authorization"] != "Bearer new")
						status = 401;
					break;
				case "POST Folder/GetNames":
					// Names come back as store paths, and the client turns them into
					// Folder/GetItem/true addresses.
					answer = "[\"a\",\"a/c\"]";
					break;
				case "POST File/GetItems":
					answer = "[{\"FullName\":\"a/x.txt\",\"StorageName\":\"a/x.txt\",\"Name\":\"x.txt\",\"Length\":10}]";
					break;
				case "POST File/WriteBuffer":
					status = 201;
					break;
				case "POST File/Delete":
					// 404 with a Message body, which the client raises as an HttpException with
					// that status.
					status = 404;
					answer = "{\"Message\":\"Could not find file a/y.txt\"}";
					break;
			}
			context.Response.StatusCode = status;
			var bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		public void Dispose()
		{
			_Server.Dispose();
		}

		[Fact]
		public async Task EachCallPostsItsContextToItsRouteAndNamesComeBackAsAddresses()
		{
			var none = CancellationToken.None;
			// The folder is given as a full address containing a backslash, yet it is posted as
			// the store path a/b.
			Assert.True(await _FileSystem.CreateFolderAsync(_Server.Address + @"a\b", none));
			Assert.True(await _FileSystem.CopyFileAsync("a/x.txt", "a/y.txt", true, none));
			var names = await _FileSystem.GetFolderNamesAsync("a", "*", SearchOption.AllDirectories, none);
			// The service lists a single file; LoadDetails is sent as a flag in the body.
			var file = (await _FileSystem.GetFilesAsync("a", "*.txt", SearchOption.TopDirectoryOnly, true, none)).Single();
			var missing = await Assert.ThrowsAsync<HttpException>(() => _FileSystem.DeleteFileAsync("a/y.txt", none));

			Assert.Equal(new[] { _Server.Address + "api/V1/NetFileSystem/s1/Folder/GetItem/true/a", _Server.Address + "api/V1/NetFileSystem/s1/Folder/GetItem/true/a/c" }, names);
			Assert.Equal((_Server.Address + "api/V1/NetFileSystem/s1/File/Read/a/x.txt", "a/x.txt", 10L), (file.FullName, file.StorageName, file.Length));
			// GetStoragePath turns both folder addresses and file addresses back into store paths.
			Assert.Equal(new[] { "a", "a/c", "a/x.txt" }, names.Concat(new[] { file.FullName }).Select(_FileSystem.GetStoragePath));
			Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
			Assert.Equal(new[]
			{
				"POST Folder/Create {\"Path\":\"a/b\"}",
				"POST File/Copy {\"SourcePath\":\"a/x.txt\",\"DestinationPath\":\"a/y.txt\",\"DeleteExisting\":true}",
				"POST Folder/GetNames {\"Path\":\"a\",\"SearchPattern\":\"*\",\"SearchOption\":1}",
				"POST File/GetItems {\"Path\":\"a\",\"SearchPattern\":\"*.txt\",\"SearchOption\":0,\"LoadDetails\":true}",
				"POST File/Delete {\"Path\":\"a/y.txt\"}"
			}, _Requests);
		}

		[Fact]
		public async Task AFileIsReadAndWrittenInRangesThroughItsStream()
		{
			var none = CancellationToken.None;
			// ReadAllTextAsync checks that the file exists, asks for its length by HEAD and reads
			// all ten bytes in one POST: the first three log entries.
			var storage = new StorageManager(_FileSystem);
			Assert.Equal("0123456789", await storage.ReadAllTextAsync("a/x.txt"));
			using (var stream = await _FileSystem.OpenFileAsync("a/x.txt", FileMode.Open, FileAccess.ReadWrite, none))
			{
				var buffer = new byte[100];
				// Seeking -4 from the end of 10 lands at 6, and the read asks for Length 4 instead
				// of 100. The second read, at the end, sends no request and returns 0.
				stream.Seek(-4, SeekOrigin.End);
				Assert.Equal(4, await stream.ReadAsync(buffer, 0, buffer.Length, none));
				Assert.Equal(0, await stream.ReadAsync(buffer, 0, buffer.Length, none));
				Assert.Equal("6789", Encoding.ASCII.GetString(buffer, 0, 4));
				// Each write is sent at once as its own WriteBuffer request with its position, not
				// held until the flush.
				await stream.WriteAsync(Encoding.ASCII.GetBytes("ab"), 0, 2, none);
				stream.Position = 0;
				// Offset 1 and count 2 write yz at position 0. Length then reads 2, following this
				// last write instead of the ten bytes on the server.
				stream.Write(Encoding.ASCII.GetBytes("xyz"), 1, 2);
				Assert.Equal(2, stream.Length);
				// Flush posts File/Flush, and disposing the stream sends nothing more, as the log
				// shows.
				stream.Flush();
			}
			// With UsePost, the length comes from File/Exists and File/GetSize instead of a HEAD
			// request.
			_FileSystem.UsePost = true;
			Assert.Equal(10, (await _FileSystem.OpenFileAsync("a/x.txt", FileMode.Open, FileAccess.Read, none)).Length);

			Assert.Equal(new[]
			{
				"POST File/Exists {\"Path\":\"a/x.txt\"}",
				"HEAD File/Read/a/x.txt ",
				"POST File/Read {\"Position\":0,\"Length\":10,\"Path\":\"a/x.txt\"}",
				"POST File/Exists {\"Path\":\"a/x.txt\"}",
				"HEAD File/Read/a/x.txt ",
				"POST File/Read {\"Position\":6,\"Length\":4,\"Path\":\"a/x.txt\"}",
				"POST File/WriteBuffer {\"Position\":10,\"Buffer\":\"YWI=\",\"Path\":\"a/x.txt\"}",
				"POST File/WriteBuffer {\"Position\":0,\"Buffer\":\"eXo=\",\"Path\":\"a/x.txt\"}",
				"POST File/Flush {\"Path\":\"a/x.txt\"}",
				"POST File/Exists {\"Path\":\"a/x.txt\"}",
				"POST File/GetSize {\"Path\":\"a/x.txt\"}"
			}, _Requests);
		}

		[Fact]
		public async Task AnUnauthorizedCallIsSentOnceMoreWithTheRefreshedToken()
		{
			// The strategy starts with Bearer old and the refresh token r1, so the first
			// File/Exists is refused.
			_FileSystem.AuthenticationStrategy = new TokenStrategy(_Server.Address + "token", "r1");
			Assert.True(await _FileSystem.FileExistsAsync("a/x.txt", CancellationToken.None));
			// A refusal, one token exchange, then the same request resent with the new token, and
			// no further attempt.
			Assert.Equal(new[] { "POST File/Exists {\"Path\":\"a/x.txt\"}", "token", "POST File/Exists {\"Path\":\"a/x.txt\"}" }, _Requests);
		}
	}
}
