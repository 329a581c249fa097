/*
 * Exposes a file store over HTTP: each action takes a store id from the route plus a path or
 * criteria body and hands the work to SystemContext.Current.FileManager, or to ControllerManager
 * for streamed reads. Paths are screened first by ThrowIfParentSegment, and WriteStream also by
 * ThrowIfNotValidPath, so a segment made only of dots cannot reach the file manager. Failures
 * inside each try block are logged through ControllerManager.LogAsync and turned into a response
 * by GetResponseMessage. A null body checked before the try escapes to Web API's own error
 * handling instead.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Web;
using Zendenia.IO;

namespace Zendenia.Web.IO.Controllers
{
	public class FileController : ApiController
	{
		#region Public

		/// <summary>
		/// Both paths are screened before copying; DeleteExisting is passed through unchanged to
		/// CopyFileAsync, and the file manager's result is returned as the 200 body.
		/// </summary>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/Copy")]
		public async Task<System.Net.Http.HttpResponseMessage> Copy(string storeId, [FromBody] Zendenia.IO.Data.CopyItemContext criteria)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			FileController.ThrowIfParentSegment(criteria.SourcePath);
			FileController.ThrowIfParentSegment(criteria.DestinationPath);
			try
			{
				var result = await SystemContext.Current.FileManager.CopyFileAsync(storeId, criteria.SourcePath, criteria.DestinationPath, criteria.DeleteExisting, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, result);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/Delete")]
		public async Task<System.Net.Http.HttpResponseMessage> Delete(string storeId, [FromBody] Zendenia.IO.Data.ItemContext criteria)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			FileController.ThrowIfParentSegment(criteria.Path);
			try
			{
				var result = await SystemContext.Current.FileManager.DeleteFileAsync(storeId, criteria.Path, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, result);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		/// <summary>
		/// Answers with whatever FileExistsAsync returns rather than a 404, so a missing file still
		/// yields status 200.
		/// </summary>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/Exists")]
		public async Task<System.Net.Http.HttpResponseMessage> Exists(string storeId, [FromBody] Zendenia.IO.Data.ItemContext criteria)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			FileController.ThrowIfParentSegment(criteria.Path);
			try
			{
				var result = await SystemContext.Current.FileManager.FileExistsAsync(storeId, criteria.Path, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, result);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		/// <summary>
		/// The null check sits inside the try, so a missing body is logged and mapped by
		/// GetResponseMessage like any other failure, unlike Copy or Delete. The whole criteria
		/// object goes to GetFileAsync without a path check here.
		/// </summary>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/GetItem")]
		public async Task<System.Net.Http.HttpResponseMessage> GetItem(string storeId, [FromBody] Zendenia.IO.Data.GetItemContext criteria)
		{
			try
			{
				if (criteria == null) throw new ArgumentNullException("criteria");
				var result = await SystemContext.Current.FileManager.GetFileAsync(storeId, criteria, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, result);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/GetItems")]
		public async Task<System.Net.Http.HttpResponseMessage> GetItems(string storeId, [FromBody] Zendenia.IO.Data.GetItemsContext criteria)
		{
			try
			{
				if (criteria == null) throw new ArgumentNullException("criteria");
				var result = await SystemContext.Current.FileManager.GetFilesAsync(storeId, criteria, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, result);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/GetNames")]
		public async Task<System.Net.Http.HttpResponseMessage> GetNames(string storeId, [FromBody] Zendenia.IO.Data.GetNamesContext criteria)
		{
			try
			{
				if (criteria == null) throw new ArgumentNullException("criteria");
				var result = await SystemContext.Current.FileManager.GetFileNamesAsync(storeId, criteria, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, result);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		/// <summary>
		/// Obtains the size by opening the file for reading and taking the stream's Length. The
		/// stream is disposed before the response is built, so no handle stays open while the
		/// result is sent.
		/// </summary>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/GetSize")]
		public async Task<System.Net.Http.HttpResponseMessage> GetSize(string storeId, [FromBody] Zendenia.IO.Data.ItemContext criteria)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			FileController.ThrowIfParentSegment(criteria.Path);
			try
			{
				var streamFile = await SystemContext.Current.FileManager.OpenFileAsync(storeId, Web.IO.Data.OpenFileContext.Create(criteria), FileMode.Open, FileAccess.Read, CancellationToken.None);
				long result;
				using (streamFile)
				{
					result = streamFile.Length;
				}
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, result);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/Move")]
		public async Task<System.Net.Http.HttpResponseMessage> Move(string storeId, [FromBody] Zendenia.IO.Data.CopyItemContext criteria)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			FileController.ThrowIfParentSegment(criteria.SourcePath);
			FileController.ThrowIfParentSegment(criteria.DestinationPath);
			try
			{
				var result = await SystemContext.Current.FileManager.MoveFileAsync(storeId, criteria.SourcePath, criteria.DestinationPath, criteria.DeleteExisting, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, result);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		/// <summary>
		/// Succeeds with an empty 200 body; only failures carry content.
		/// </summary>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/Flush")]
		public async Task<System.Net.Http.HttpResponseMessage> Flush(string storeId, [FromBody] Zendenia.IO.Data.ItemContext criteria)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			FileController.ThrowIfParentSegment(criteria.Path);
			try
			{
				await SystemContext.Current.FileManager.FlushAsync(storeId, Web.IO.Data.OpenFileContext.Create(criteria), CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		/// <summary>
		/// Body-driven ranged read: Length and Position from the criteria are forwarded so
		/// ControllerManager can serve just that slice of the file.
		/// </summary>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/Read")]
		public async Task<System.Net.Http.HttpResponseMessage> Read(string storeId, [FromBody] Zendenia.IO.Data.ReadFileContext criteria)
		{
			if (criteria != null) FileController.ThrowIfParentSegment(criteria.Path);
			return await SystemContext.Current.ControllerManager.GetStreamContentAsync(this, criteria.Path, null, storeId, criteria.Length, criteria.Position);
		}

		/// <summary>
		/// The catch-all {*path} segment keeps slashes, so a nested path such as a/b/c.txt arrives
		/// whole and is screened segment by segment before streaming.
		/// </summary>
		[HttpGet]
		[Route("api/V1/NetFileSystem/{StoreId}/File/Read/{*path}")]
		public async Task<System.Net.Http.HttpResponseMessage> Read(string storeId, string path)
		{
			FileController.ThrowIfParentSegment(path);
			return await SystemContext.Current.ControllerManager.GetStreamContentAsync(this, path, null, storeId);
		}

		/// <summary>
		/// Answers a HEAD request with headers only. The file is opened just long enough to learn
		/// its length, then the same SetResponseHeaders used for content describes the name, the
		/// full length and any Range the client sent, without sending a body.
		/// </summary>
		[HttpHead]
		[Route("api/V1/NetFileSystem/{StoreId}/File/Read/{*path}")]
		public async Task<System.Net.Http.HttpResponseMessage> ReadHead(string storeId, string path)
		{
			// An empty path fails before the try, so it is neither logged nor mapped to a response
			// message.
			if (string.IsNullOrWhiteSpace(path)) throw new ArgumentNullException("path");
			FileController.ThrowIfParentSegment(path);

			HttpResponseMessage message;
			try
			{
				var streamFile = await SystemContext.Current.FileManager.OpenFileAsync(storeId, Web.IO.Data.OpenFileContext.Create(path), FileMode.Open, FileAccess.Read, CancellationToken.None);
				long length;
				using (streamFile)
				{
					length = streamFile.Length;
				}
				message = new HttpResponseMessage();
				SystemContext.Current.ControllerManager.SetResponseHeaders(message, System.IO.Path.GetFileName(path), null, length, length, this.Request.Headers.Range);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				message = SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
			return message;
		}

		/// <summary>
		/// Writes one chunk of a file per call. Position 0 opens with FileMode.Create so the first
		/// chunk starts a fresh file; any other position opens the existing file and seeks there.
		/// For example, 4096-byte chunks sent at 0, 4096 and 8192 create the file, then extend it
		/// to 12288 bytes.
		/// </summary>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/WriteBuffer")]
		public async Task<System.Net.Http.HttpResponseMessage> WriteBuffer(string storeId, [FromBody] Zendenia.IO.Data.WriteFileContext criteria)
		{
			if (criteria == null) throw new ArgumentNullException("criteria");
			FileController.ThrowIfParentSegment(criteria.Path);
			try
			{
				FileMode fileMode;
				if (criteria.Position == 0) fileMode = FileMode.Create;
				else fileMode = FileMode.Open;

				var streamFile = await SystemContext.Current.FileManager.OpenFileAsync(storeId, Web.IO.Data.OpenFileContext.Create(criteria), fileMode, FileAccess.Write, CancellationToken.None);
				using (streamFile)
				{
					// Seeking is needed because Open starts at offset 0; without it every later
					// chunk would overwrite the start of the file.
					streamFile.Position = criteria.Position;
					await streamFile.WriteAsync(criteria.Buffer, 0, criteria.Buffer.Length);
				}

				return this.Request.CreateResponse(System.Net.HttpStatusCode.Created);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		/// <summary>
		/// Saves every named part of a multipart upload under the folder given by path. The status
		/// stays 200 when no part carries a file name and becomes 201 once at least one file is
		/// written.
		/// </summary>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/File/WriteStream/{*path}")]
		public async Task<System.Net.Http.HttpResponseMessage> WriteStream(string storeId, string path)
		{
			this.ThrowIfNotValidPath(path);
			try
			{
				var httpStatusCode = System.Net.HttpStatusCode.OK;
				// Reads the whole multipart body before any file is opened, so all parts are
				// buffered first.
				var uploadProvider = await this.Request.Content.ReadAsMultipartAsync();

				foreach (var contentPart in uploadProvider.Contents)
				{
					var fileName = GetFileName(contentPart.Headers);
					// Parts without a usable file name, such as plain form fields, are skipped
					// rather than failing the request.
					if (string.IsNullOrWhiteSpace(fileName)) continue;

					var filePath = await FileController.GetPathAsync(storeId, path, fileName);
					var fileContext = Web.IO.Data.OpenFileContext.Create(filePath);
					
					var stream = await contentPart.ReadAsStreamAsync();
					using (stream)
					{
						// FileMode.Create means a part whose name matches an existing file
						// replaces it, and two parts with the same name leave only the last one.
						using (var streamTarget = await SystemContext.Current.FileManager.OpenFileAsync(storeId, fileContext, FileMode.Create, FileAccess.Write, CancellationToken.None))
						{
							await stream.CopyToAsync(streamTarget);
						}
					}

					httpStatusCode = System.Net.HttpStatusCode.Created;
				}

				return this.Request.CreateResponse(httpStatusCode);
			}
			catch (Exception ex)
			{
				await SystemContext.Current.ControllerManager.LogAsync(ex);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, ex);
			}
		}

		#endregion

		#region Private

		/// <summary>
		/// Returns the bare file name from a part's Content-Disposition, or null when there is
		/// none. The name is trimmed of spaces and quotes, then Path.GetFileName drops any folders,
		/// so a header name of "docs/a.txt" in quotes becomes a.txt.
		/// </summary>
		private static string GetFileName(HttpContentHeaders headers)
		{
			if (headers == null || headers.ContentDisposition == null) return null;

			var fileName = headers.ContentDisposition.FileName;
			if (string.IsNullOrWhiteSpace(fileName)) return null;

			fileName = fileName.Trim(new char[] { ' ', '"' });
			if (string.IsNullOrWhiteSpace(fileName)) return null;

			return System.IO.Path.GetFileName(fileName);
		}
		/// <summary>
		/// Joins the upload folder and file name. An empty folder yields the name alone, an empty
		/// name yields the folder, and a rooted name is returned as is. Otherwise the joining is
		/// left to the store's CombineAsync.
		/// </summary>
		private static async Task<string> GetPathAsync(string storeId, string rootPath, string path)
		{
			if (string.IsNullOrWhiteSpace(rootPath)) return path;
			if (string.IsNullOrWhiteSpace(path)) return rootPath;
			if (System.IO.Path.IsPathRooted(path)) return path;

			return await SystemContext.Current.FileManager.CombineAsync(storeId, rootPath, path);
		}
		#endregion
		#region Validation

		/// <summary>
		/// An empty path is accepted and means the store root; rooted paths are refused, and then
		/// parent segments are checked as for every other action.
		/// </summary>
		public void ThrowIfNotValidPath(string path)
		{
			if (string.IsNullOrWhiteSpace(path)) return;
			if (System.IO.Path.IsPathRooted(path)) throw new ArgumentException("Invalid path");
			FileController.ThrowIfParentSegment(path);
		}

		/// <summary>
		/// Splits on both slash kinds so mixed separators are covered. A segment is refused only
		/// when it contains two dots and holds nothing but dots and spaces, so "..", "..." and " ..
		/// " fail while names like a..b or .config pass.
		/// </summary>
		private static void ThrowIfParentSegment(string path)
		{
			if (string.IsNullOrEmpty(path)) return;
			foreach (var segment in path.Split('/', '\\'))
			{
				if (segment.Contains("..") && segment.Trim(' ', '.').Length == 0) throw new ArgumentException("Invalid path");
			}
		}

		#endregion
    }
}
