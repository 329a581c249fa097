/*
 * Tests the NetFileSystem Web API routes over a store "s1" whose root is a new temp folder holding
 * a/x.txt with "0123456789". Most tests call the routes through an HttpClient wired to an
 * in-memory HttpServer built from the attribute routes. The NetFileSystem tests start a
 * LocalServer whose handler HandOn copies each listener request onto that same client and writes
 * its answer back, so client code runs over real HTTP. Each test gets its own folder and a freshly
 * reset Zendenia.Web.IO.SystemContext; Dispose closes the client and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using Newtonsoft.Json;
using Xunit;
using Zendenia.IO;
using Zendenia.Business;
using Zendenia.IO.Security;
using HttpException = Zendenia.Net.HttpException;
using Zendenia.Net.Tests;
using Zendenia.Security;
using Zendenia.Web.IO;
using Zendenia.Web.IO.Data;
using Zendenia.Web.Security;
using FileAccess = Zendenia.IO.FileAccess;
using FileMode = Zendenia.IO.FileMode;
using HttpClient = System.Net.Http.HttpClient;
using SearchOption = Zendenia.IO.SearchOption;

namespace Zendenia.Web.Tests
{
	/// <summary>
	/// 026's File, Folder and FileSystemEntry routes on a temp-folder store "s1" holding a/x.txt
	/// ("0123456789"), through an in-memory Web API server, and through 011's NetFileSystem over a
	/// local listener that hands each request on to that server.
	/// </summary>
	public sealed class FileSystemRouteTests : IDisposable
	{
		/// <summary>
		/// Route prefix of store "s1"; ending in "/" lets relative paths such as
		/// "File/Read/a/x.txt" append to the client's BaseAddress.
		/// </summary>
		private const string Route = "api/V1/NetFileSystem/s1/";
		/// <summary>
		/// A new GUID folder per test instance, so tests never share files.
		/// </summary>
		private readonly string _Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		private readonly HttpConfiguration _Configuration = new HttpConfiguration();
		private readonly HttpClient _Client;

		public FileSystemRouteTests()
		{
			Directory.CreateDirectory(Path.Combine(_Root, "a"));
			System.IO.File.WriteAllText(Path.Combine(_Root, "a", "x.txt"), "0123456789");
			// Resetting Current keeps an earlier test's context, such as a FileManager strategy
			// set by a test, from carrying over; the next line reads Current again and uses it.
			Zendenia.Web.IO.SystemContext.Current = null;
			// JsonConvert.ToString quotes and escapes the path, so backslashes in a Windows temp
			// path stay valid JSON.
			Zendenia.Web.IO.SystemContext.Current.FileSystemContext.InitializeAsync("[{\"StoreId\":\"s1\",\"RootPath\":" + JsonConvert.ToString(_Root) + "}]").Wait();
			_Configuration.MapHttpAttributeRoutes();
			// Routes are mapped before EnsureInitialized; the route inventory test reads
			// _Configuration.Routes after this.
			_Configuration.EnsureInitialized();
			// An HttpServer as the handler serves each request in-process without a socket.
			_Client = new HttpClient(new HttpServer(_Configuration)) { BaseAddress = new Uri("http://localhost/" + Route) };
		}

		public void Dispose()
		{
			_Client.Dispose();
			Directory.Delete(_Root, true);
		}

		/// <summary>
		/// Hands a request of the listener on to the in-memory server and writes back its answer.
		/// </summary>
		private void HandOn(HttpListenerContext context)
		{
			// Uses the listener's full URL, so only the path has to match the attribute routes.
			var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
			if (context.Request.HasEntityBody)
			{
				request.Content = new StreamContent(context.Request.InputStream);
				// Content-Type belongs to the content headers; HttpRequestMessage.Headers does not
				// accept content headers, so the loop below skips those.
				request.Content.Headers.TryAddWithoutValidation("Content-Type", context.Request.ContentType);
			}
			foreach (var name in context.Request.Headers.AllKeys)
				request.Headers.TryAddWithoutValidation(name, context.Request.Headers[name]);
			// Blocks on the result, so the listener answers one request at a time.
			var response = _Client.SendAsync(request).Result;
			context.Response.StatusCode = (int)response.StatusCode;
			context.Response.StatusDescription = response.ReasonPhrase;
			// With no content, only the status reaches the caller.
			if (response.Content == null)
				return;
			var bytes = response.Content.ReadAsByteArrayAsync().Result;
			// The declared length wins, falling back to the bytes read.
			context.Response.ContentLength64 = response.Content.Headers.ContentLength ?? bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// A host's hooks: a/x.txt may only be read, and flushes are counted.
		/// </summary>
		private sealed class ReadOnlyStrategy : IFileManagerStrategy
		{
			public int Flushes;

			public Task OnAfterFlushAsync(Store store, OpenFileContext context, CancellationToken cancellationToken) { Flushes++; return Task.FromResult(0); }
			public Task OnAfterOpenFileAsync(Store store, OpenFileContext context, FileMode mode, FileAccess access, CancellationToken cancellationToken) { return Task.FromResult(0); }
			public Task OnBeforeFlushAsync(Store store, OpenFileContext context, CancellationToken cancellationToken) { return Task.FromResult(0); }
			public Task OnBeforeOpenFileAsync(Store store, OpenFileContext context, FileMode mode, FileAccess access, CancellationToken cancellationToken)
			{
				// Any open of a/x.txt for other than reading fails with a BusinessException titled
				// "Locked".
				if (context.Path == "a/x.txt" && access != FileAccess.Read)
					throw new BusinessException("a/x.txt is read-only") { Title = "Locked" };
				return Task.FromResult(0);
			}
		}

		private string Disk(string path)
		{
			// Reads straight from the temp folder, bypassing the routes.
			return System.IO.File.ReadAllText(Path.Combine(_Root, path));
		}

		[Fact]
		public async Task NetFileSystemCopiesMovesListsAndDeletesFilesAndFoldersOfTheStore()
		{
			var none = CancellationToken.None;
			using (var server = new LocalServer(HandOn))
			{
				var address = server.Address + Route;
				var fileSystem = new NetFileSystem { BaseAddress = server.Address, StoreId = "s1" };
				Assert.True(await fileSystem.CopyFileAsync("a/x.txt", "a/y.txt", false, none));
				// With overwrite false, copying onto the existing a/y.txt reports false.
				Assert.False(await fileSystem.CopyFileAsync("a/x.txt", "a/y.txt", false, none));
				// The move creates folder b on the way.
				Assert.True(await fileSystem.MoveFileAsync("a/y.txt", "b/z.txt", false, none));
				Assert.True(await fileSystem.CreateFolderAsync("c/d", none));
				Assert.True(await fileSystem.MoveFolderAsync("c", "e", false, none));
				Assert.Equal((true, false), (await fileSystem.FolderExistsAsync("e/d", none), await fileSystem.FolderExistsAsync("c", none)));
				Assert.Equal((true, false), (await fileSystem.FileExistsAsync("b/z.txt", none), await fileSystem.FileExistsAsync("a/y.txt", none)));
				var file = await fileSystem.GetFileAsync("a/x.txt", true, none);
				var files = await fileSystem.GetFilesAsync("", "*.txt", SearchOption.AllDirectories, false, none);
				var fileNames = await fileSystem.GetFileNamesAsync("b", null, SearchOption.TopDirectoryOnly, none);
				var entryNames = await fileSystem.GetFileSystemEntryNamesAsync("", "*", SearchOption.TopDirectoryOnly, none);
				var folder = await fileSystem.GetFolderAsync("e", false, none);
				var folders = await fileSystem.GetFoldersAsync("", "*", SearchOption.AllDirectories, false, none);
				var folderNames = await fileSystem.GetFolderNamesAsync("e", "*", SearchOption.TopDirectoryOnly, none);
				Assert.True(await fileSystem.DeleteFileAsync("b/z.txt", none));
				Assert.True(await fileSystem.DeleteFolderAsync("e", true, none));
				// Asking for the deleted folder e gives NotFound; an unknown store gives
				// BadRequest.
				var missing = await Assert.ThrowsAsync<HttpException>(() => fileSystem.GetFolderNamesAsync("e", "*", SearchOption.TopDirectoryOnly, none));
				var unknownStore = await Assert.ThrowsAsync<HttpException>(() => new NetFileSystem { BaseAddress = server.Address, StoreId = "s2" }.FileExistsAsync("a/x.txt", none));

				// FullName is the file's Read URL under the store; Length is the 10 bytes of
				// a/x.txt.
				Assert.Equal((address + "File/Read/a/x.txt", 10L), (file.FullName, file.Length));
				Assert.Equal(new[] { "File/Read/a/x.txt", "File/Read/b/z.txt" }, files.Select(o => o.FullName.Substring(address.Length)).OrderBy(o => o));
				Assert.Equal(new[] { address + "File/Read/b/z.txt" }, fileNames);
				// Top-level entries include the folders a, b and e, each under the
				// FileSystemEntry/Read route.
				Assert.Equal(new[] { "a", "b", "e" }, entryNames.Select(o => o.Substring(address.Length + "FileSystemEntry/Read/".Length)).OrderBy(o => o));
				Assert.Equal(address + "Folder/GetItem/true/e", folder.FullName);
				// AllDirectories also lists the nested e/d.
				Assert.Equal(new[] { "a", "b", "e", "e/d" }, folders.Select(o => o.FullName.Substring(address.Length + "Folder/GetItem/true/".Length)).OrderBy(o => o));
				Assert.Equal(new[] { address + "Folder/GetItem/true/e/d" }, folderNames);
				// Both deletes reached the disk.
				Assert.Equal((false, false), (Directory.Exists(Path.Combine(_Root, "e")), System.IO.File.Exists(Path.Combine(_Root, "b", "z.txt"))));
				Assert.Equal((HttpStatusCode.NotFound, HttpStatusCode.BadRequest), (missing.StatusCode, unknownStore.StatusCode));
			}
		}

		[Fact]
		public async Task NetStreamReadsFromAPositionAndWritesBuffersIntoTheStoreBetweenTheHostsHooks()
		{
			var none = CancellationToken.None;
			var strategy = new ReadOnlyStrategy();
			// Set on the shared context; the constructor's reset keeps it from leaking into other
			// tests.
			Zendenia.Web.IO.SystemContext.Current.FileManager.Strategy = strategy;
			using (var server = new LocalServer(HandOn))
			{
				var fileSystem = new NetFileSystem { BaseAddress = server.Address, StoreId = "s1" };
				var buffer = new byte[100];
				using (var stream = await fileSystem.OpenFileAsync("a/x.txt", FileMode.Open, FileAccess.ReadWrite, none))
				{
					stream.Position = 3;
					// From position 3, the 100-byte buffer gets the 7 remaining bytes "3456789".
					Assert.Equal(7, await stream.ReadAsync(buffer, 0, buffer.Length, none));
					// Opening with ReadWrite and reading succeed; the refusal surfaces at the
					// write, with the hook's Title and Message carried back to the client.
					var refused = await Assert.ThrowsAsync<BusinessException>(() => stream.WriteAsync(buffer, 0, 1, none));
					Assert.Equal(("Locked", "a/x.txt is read-only"), (refused.Title, refused.Message));
				}
				using (var stream = await fileSystem.OpenFileAsync("n/new.txt", FileMode.Create, FileAccess.Write, none))
				{
					await stream.WriteAsync(new byte[] { 97, 98, 99 }, 0, 3, none);
					await stream.WriteAsync(new byte[] { 100, 101 }, 0, 2, none);
					// Two writes of 3 and 2 bytes reach the disk as "abcde", and the strategy
					// counts one flush.
					await stream.FlushAsync(none);
				}
				fileSystem.UsePost = true;
				// With UsePost set, reopening reports the file's 5 bytes.
				var length = (await fileSystem.OpenFileAsync("n/new.txt", FileMode.Open, FileAccess.Read, none)).Length;

				Assert.Equal("3456789", System.Text.Encoding.ASCII.GetString(buffer, 0, 7));
				Assert.Equal(("abcde", 5L, 1), (Disk("n/new.txt"), length, strategy.Flushes));
			}
		}

		[Fact]
		public async Task AFileIsReadWholeOrInOneRangeWithTheFileLengthInContentRange()
		{
			var whole = await _Client.GetAsync("File/Read/a/x.txt");
			var ranged = new HttpRequestMessage(HttpMethod.Get, "File/Read/a/x.txt");
			ranged.Headers.Range = new RangeHeaderValue(2, 4);
			var range = await _Client.SendAsync(ranged);
			// Position 8 with length 100 is cut to the two bytes left, 8-9.
			var posted = await _Client.PostAsJsonAsync("File/Read", new { Path = "a/x.txt", Position = 8, Length = 100 });
			var head = new HttpRequestMessage(HttpMethod.Head, "File/Read/a/x.txt");
			// An open-ended range from 5 covers bytes 5-9, so a HEAD reports length 5.
			head.Headers.Range = new RangeHeaderValue(5, null);
			var headers = await _Client.SendAsync(head);
			var last = new HttpRequestMessage(HttpMethod.Get, "File/Read/a/x.txt");
			// A suffix range of 3 gives the last three bytes, 7-9.
			last.Headers.Range = new RangeHeaderValue(null, 3);
			var tail = await _Client.SendAsync(last);
			var beyond = new HttpRequestMessage(HttpMethod.Get, "File/Read/a/x.txt");
			// Unlike the posted length, a header range ending past byte 9 is refused with 416
			// rather than cut.
			beyond.Headers.Range = new RangeHeaderValue(5, 20);
			var twoRanges = new HttpRequestMessage(HttpMethod.Get, "File/Read/a/x.txt");
			// More than one range is refused with 400.
			twoRanges.Headers.Range = RangeHeaderValue.Parse("bytes=0-1,3-4");

			Assert.Equal((HttpStatusCode.OK, "0123456789", "x.txt"), (whole.StatusCode, await whole.Content.ReadAsStringAsync(), whole.Content.Headers.ContentDisposition.FileName));
			Assert.Equal((HttpStatusCode.PartialContent, "234", "bytes 2-4/10"), (range.StatusCode, await range.Content.ReadAsStringAsync(), range.Content.Headers.ContentRange.ToString()));
			Assert.Equal((HttpStatusCode.PartialContent, "89", "bytes 8-9/10"), (posted.StatusCode, await posted.Content.ReadAsStringAsync(), posted.Content.Headers.ContentRange.ToString()));
			Assert.Equal((HttpStatusCode.PartialContent, 5L, "bytes 5-9/10"), (headers.StatusCode, headers.Content.Headers.ContentLength.Value, headers.Content.Headers.ContentRange.ToString()));
			Assert.Equal((HttpStatusCode.PartialContent, "789", "bytes 7-9/10"), (tail.StatusCode, await tail.Content.ReadAsStringAsync(), tail.Content.Headers.ContentRange.ToString()));
			Assert.Equal(HttpStatusCode.RequestedRangeNotSatisfiable, (await _Client.SendAsync(beyond)).StatusCode);
			Assert.Equal(HttpStatusCode.BadRequest, (await _Client.SendAsync(twoRanges)).StatusCode);
		}

		[Fact]
		public async Task MultipartFilesAreWrittenIntoTheFolderOfTheRoute()
		{
			var upload = new MultipartFormDataContent();
			upload.Add(new StringContent("field"), "note");
			upload.Add(new StringContent("uploaded"), "file", "u.txt");
			// The part with a file name is written as up/u.txt and answered with Created; a form
			// with no file part still gets OK.
			var written = await _Client.PostAsync("File/WriteStream/up", upload);
			var withoutFile = new MultipartFormDataContent();
			withoutFile.Add(new StringContent("field"), "note");
			var folder = await (await _Client.GetAsync("Folder/GetItem/true/up")).Content.ReadAsAsync<Folder>();

			Assert.Equal((HttpStatusCode.Created, "uploaded"), (written.StatusCode, Disk("up/u.txt")));
			Assert.Equal(HttpStatusCode.OK, (await _Client.PostAsync("File/WriteStream/up", withoutFile)).StatusCode);
			// Folder paths come back relative to the store root, so FullName and Name are both
			// "up".
			Assert.Equal(("up", "up"), (folder.FullName, folder.Name));
		}

		[Fact]
		public async Task ResourceActionAuthorizeRefusesAUserWhoIsNotSignedIn()
		{
			var previous = Zendenia.SystemContext.Current.AuthorizationManager;
			Zendenia.SystemContext.Current.AuthorizationManager = new AuthorizationManager(new IdentityAuthorizationProvider());
			// The filter is added to this test's configuration only; the authorization manager is
			// swapped and put back in the finally block.
			_Configuration.Filters.Add(new ResourceActionAuthorizeAttribute(Operations.GetItems, DomainObjects.File));
			try
			{
				var refused = await _Client.GetAsync("File/Read/a/x.txt");
				var signedIn = new HttpRequestMessage(HttpMethod.Get, "File/Read/a/x.txt");
				// A request carrying an authenticated principal is let through, while the plain
				// request above gets Unauthorized.
				signedIn.SetRequestContext(new HttpRequestContext { Configuration = _Configuration, Principal = new CustomPrincipal(new CustomIdentity { Name = "Ann", IsAuthenticated = true }) });
				var allowed = await _Client.SendAsync(signedIn);

				Assert.Equal((HttpStatusCode.Unauthorized, HttpStatusCode.OK), (refused.StatusCode, allowed.StatusCode));
			}
			finally
			{
				Zendenia.SystemContext.Current.AuthorizationManager = previous;
			}
		}

		[Fact]
		public void TheRouteInventoryGivesEachRouteItsResourceAndActions()
		{
			var manager = new ControllerManager();
			var templates = manager.GetRouteTemplates(_Configuration.Routes);
			var items = manager.GetResourceItems(_Configuration.Routes);

			// Each route template has a resource item with that template as its id.
			Assert.All(templates, o => Assert.Contains(items, i => i.ResourceItemId == o));
			// Folder/Create counts as Folder.SaveItems.
			Assert.Contains(items, o => (o.Resource, o.Action, o.ResourceItemId) == ("Folder", "SaveItems", "api/V1/NetFileSystem/{StoreId}/Folder/Create"));
			Assert.Equal(new[]
			{
				"File.AddItems", "File.DeleteItems", "File.GetItemsMetadata", "File.SaveItems", "FileSystemEntry.GetItemsMetadata",
				"Folder.DeleteItems", "Folder.GetItems", "Folder.GetItemsMetadata", "Folder.SaveItems"
			}, items.Select(o => o.Resource + "." + o.Action).Distinct().OrderBy(o => o));
		}
	}
}
