/*
 * Serves a stream or stored file as an HTTP attachment, sending either the whole content or one
 * byte range. The range comes from an explicit length and position or from the request's Range
 * header, both turned into a ContentInfo. A single range wraps the stream in a PartialStream and
 * answers 206 with Content-Range, while no range answers 200 with the whole stream. The
 * SetResponseHeaders overloads chain from ContentInfo to ByteRange to the status-code form, which
 * writes the shared headers.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Net;
using Zendenia.Net.Mime;
using System.Net.Http.Headers;
using Zendenia.IO;
using System.IO;
using Zendenia.Web.IO.Data;

namespace Zendenia.Web.IO
{
	#region ControllerManager

	public class ControllerManager : Zendenia.Web.ControllerManager
	{
		#region Public Methods

		public HttpResponseMessage GetStreamContent(ApiController controller, Stream stream, string fileName, string contentType, int? length, long? position)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");

			ContentInfo contentInfo;
			// The Range header is used unless both length and position are given, and a missing
			// header yields no ranges and thus a full 200 response.
			if (length.HasValue && position.HasValue)
				contentInfo = ContentInfo.Parse(stream.Length, length.Value, position.Value);
			else
				contentInfo = ContentInfo.Parse(stream.Length, controller.Request.Headers?.Range);

			// Only one range can be served, so several ranges stop here before any response is
			// built.
			if (contentInfo.IsMultipartRequest)
				throw new NotSupportedException("Multipart request not supported");

			var response = new HttpResponseMessage();
			if (contentInfo.IsRangeRequest)
			{
				// The partial stream exposes just the requested bytes of the source stream.
				var partialStream = new PartialStream(stream, contentInfo.Ranges.First());
				response.Content = new StreamContent(partialStream, NetSystemContext.Current.DefaultBufferSize);

				// The length passed is the file's, so the Content-Range total is the whole file,
				// e.g. 500-999/1000; Content-Length is the range length.
				SetResponseHeaders(response, fileName, contentType, stream.Length, contentInfo);
			}
			else
			{
				// With no range the whole stream is the body, and Content-Length is the stream
				// length.
				response.Content = new StreamContent(stream, NetSystemContext.Current.DefaultBufferSize);

				SetResponseHeaders(response, fileName, contentType, stream.Length, contentInfo);
			}

			return response;
		}

		public async Task<HttpResponseMessage> GetStreamContentAsync(ApiController controller, string path, string contentType, string storeId)
		{
			return await GetStreamContentAsync(controller, path, contentType, storeId, null, null);
		}

		public async Task<HttpResponseMessage> GetStreamContentAsync(ApiController controller, string path, string contentType, string storeId, int? length, long? position)
		{
			if (string.IsNullOrWhiteSpace(path))
				throw new ArgumentNullException("path");

			Stream stream = null;

			// On success the response content holds the open stream, so it is only disposed when
			// an exception occurs, including range errors thrown by ContentInfo.Parse or
			// GetStreamContent, which become an error response here.
			try
			{
				stream = await SystemContext.Current.FileManager.OpenFileAsync(storeId, OpenFileContext.Create(path), Zendenia.IO.FileMode.Open, Zendenia.IO.FileAccess.Read, CancellationToken.None);

				return GetStreamContent(controller, stream, System.IO.Path.GetFileName(path), contentType, length, position);
			}
			catch (Exception e)
			{
				if (stream != null)
					stream.Dispose();

				await SystemContext.Current.ControllerManager.LogAsync(e);
				return SystemContext.Current.ControllerManager.GetResponseMessage(controller, e);
			}
		}

		public void SetResponseHeaders(HttpResponseMessage response, string fileName, string contentType, long contentLength, HttpStatusCode statusCode)
		{
			// Every response advertises byte ranges, whether it is 200 or 206.
			response.Headers.AcceptRanges.Add("bytes");
			response.StatusCode = statusCode;

			response.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
			response.Content.Headers.ContentDisposition.FileName = fileName;

			// An empty content type falls back to the media type for the file name's extension.
			if (string.IsNullOrWhiteSpace(contentType))
				contentType = MediaTypeManager.GetMediaTypeNameFromFileExtension(System.IO.Path.GetExtension(fileName));

			response.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
			response.Content.Headers.ContentLength = contentLength;
		}

		public void SetResponseHeaders(HttpResponseMessage response, string fileName, string contentType, long fileLength, ByteRange item)
		{
			// The body length is the range length, e.g. 500-999 gives 999 - 500 + 1 = 500 bytes,
			// while the Content-Range total stays the file length.
			SetResponseHeaders(response, fileName, contentType, item.Length, HttpStatusCode.PartialContent);

			response.Content.Headers.ContentRange = new ContentRangeHeaderValue(item.From, item.To, fileLength);
		}

		public void SetResponseHeaders(HttpResponseMessage response, string fileName, string contentType, long fileLength, ContentInfo contentInfo)
		{
			if (contentInfo.IsMultipartRequest)
				throw new NotSupportedException("Multipart request not supported");

			if (contentInfo.IsRangeRequest)
			{
				SetResponseHeaders(response, fileName, contentType, fileLength, contentInfo.Ranges.First());
			}
			else
			{
				SetResponseHeaders(response, fileName, contentType, fileLength, HttpStatusCode.OK);
			}
		}

		public void SetResponseHeaders(HttpResponseMessage response, string fileName, string contentType, long fileLength, long entityLength, RangeHeaderValue rangeHeader)
		{
			// An empty body is created so that content headers can be set when the caller has
			// none.
			if (response.Content == null)
				response.Content = new ByteArrayContent(new byte[0]);

			var contentInfo = ContentInfo.Parse(fileLength, rangeHeader);

			SetResponseHeaders(response, fileName, contentType, fileLength, contentInfo);
		}
		#endregion Public Methods
	}
	#endregion ControllerManager
}
