/*
 * Wraps an HTTP response's status, reason phrase, headers and content, and turns failed responses
 * into typed exceptions. The static EnsureSuccessStatusCode overload that takes content is the one
 * place that picks the exception. A 401 becomes an UnauthorizedException, and other failures
 * become a BusinessException, an UnauthenticatedException or an HttpException, depending on the
 * reason phrase and the body. The instance checks and GetContentResolvedAsync read the body as a
 * string and pass it to that overload, and a successful body is then deserialized through the
 * current SerializerManager.
 */
using System;
using System.Threading.Tasks;
using System.Net;
using Zendenia.Net.Mime;
using System.IO;
using Zendenia.Serialization;

namespace Zendenia.Net
{
	///----------------------------------------
	/// <summary>
	/// Represents an HTTP response message including the status code and data.
	/// </summary>
	///----------------------------------------
	public class HttpResponse
	{
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets the HTTP message content.</summary>
		///--------------------------------------------------------------------------------
		public IHttpContent Content { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets a value that indicates whether the HTTP response was successful.</summary>
		///--------------------------------------------------------------------------------
		public bool IsSuccessStatusCode
		{
			get
			{
				// The 2xx range is inclusive: 200, 204 and 299 count as success, while 199 and any
				// 3xx such as 304 do not.
				if ((int)this.StatusCode >= 200 && (int)this.StatusCode <= 299)
					return true;
				return false;
			}
		}
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets the collection of HTTP response headers.</summary>
		///--------------------------------------------------------------------------------
		public HttpResponseHeaders Headers { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets the reason phrase which typically is sent by servers together with the status code.</summary>
		///--------------------------------------------------------------------------------
		public string ReasonPhrase { get; set; }
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets the status code of the HTTP response.</summary>
		///--------------------------------------------------------------------------------
		public HttpStatusCode StatusCode { get; set; }

		///--------------------------------------------------------------------------------
		/// <summary>Serialize the HTTP content to a stream as an asynchronous operation.</summary>
		/// <remarks>
		/// <para>When this method is called, the content will be copied to the <paramref name="stream"/>.</para>
		/// </remarks>
		/// <param name="stream">The target stream.</param>
		/// <returns>Returns <see cref="Task"/>. The task object representing the asynchronous operation.</returns>
		///--------------------------------------------------------------------------------
		public async Task CopyContentToAsync(Stream stream)
		{
			// Content must be set before this or any of the read methods is called.
			// ConfigureAwait(false) keeps the continuation off any captured synchronization
			// context.
			await this.Content.CopyToAsync(stream).ConfigureAwait(false);
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Throws an <see cref="HttpException"/> if <see cref="IsSuccessStatusCode"/> property is false.
		/// </summary>
		///--------------------------------------------------------------------------------
		public void EnsureSuccessStatusCode()
		{
			// Passes no body, so this overload can produce only a plain HttpException or a typed
			// exception built without a deserialized context.
			HttpResponse.EnsureSuccessStatusCode(this.StatusCode, this.ReasonPhrase, !this.IsSuccessStatusCode);
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Throws an <see cref="HttpException"/> if <see cref="IsSuccessStatusCode"/> property is false.
		/// </summary>
		///--------------------------------------------------------------------------------
		public void EnsureSuccessStatusCode(string content)
		{
			HttpResponse.EnsureSuccessStatusCode(this.StatusCode, this.ReasonPhrase, !this.IsSuccessStatusCode, content);
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Throws an <see cref="HttpException"/> if <paramref name="isHttpError"/> is true.
		/// </summary>
		///--------------------------------------------------------------------------------
		public static void EnsureSuccessStatusCode(HttpStatusCode statusCode, string message, bool isHttpError)
		{
			HttpResponse.EnsureSuccessStatusCode(statusCode, message, isHttpError, null);
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Throws an <see cref="HttpException"/> if <paramref name="isHttpError"/> is true.
		/// </summary>
		///--------------------------------------------------------------------------------
		public static void EnsureSuccessStatusCode(HttpStatusCode statusCode, string message, bool isHttpError, string content)
		{
			// A 401 is handled before isHttpError is consulted, so it throws even when the caller
			// passes false. The context is taken from the body, and when none results a
			// context-free UnauthorizedException is thrown.
			if (statusCode == HttpStatusCode.Unauthorized)
			{
				var context = Security.UnauthorizedExceptionContext.Deserialize(content);
				if (context != null)
					throw new Security.UnauthorizedException(context);
				throw new Security.UnauthorizedException();
			}
			// Any status other than 401 returns normally when isHttpError is false.
			if (isHttpError)
			{
				// The reason phrase acts as a tag that names the exception type, and a typed
				// exception is tried only when both a tag and a body are present. For example, a
				// 400 with reason BusinessException and a body yields a BusinessException built
				// from the deserialized context. A 400 with reason Bad Request yields an
				// HttpException carrying Bad Request and status 400.
				if (!string.IsNullOrWhiteSpace(content) && !string.IsNullOrWhiteSpace(message))
				{
					switch (message)
					{
						case "BusinessException":
							var businessExceptionContext = Business.BusinessExceptionContext.Deserialize(content);
							if (businessExceptionContext != null)
								throw new Business.BusinessException(businessExceptionContext);
							throw new Business.BusinessException();
						case "UnauthenticatedException":
							var unauthenticatedExceptionContext = Security.UnauthenticatedExceptionContext.Deserialize(content);
							if (unauthenticatedExceptionContext != null)
								throw new Security.UnauthenticatedException(unauthenticatedExceptionContext);
							throw new Security.UnauthenticatedException();
					}
				}

				// Reached for any other reason phrase, or when either the phrase or the body is
				// blank.
				throw new HttpException(message, statusCode);
			}
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Throws an <see cref="HttpException"/> if <see cref="IsSuccessStatusCode"/> property is false as an asynchronous operation.
		/// </summary>
		///--------------------------------------------------------------------------------
		public async Task EnsureSuccessStatusCodeAsync()
		{
			// For a 401 the body is not read, so the unauthorized exception is built from null
			// content.
			if (this.StatusCode == HttpStatusCode.Unauthorized)
			{
				this.EnsureSuccessStatusCode();
			}
			else if (!this.IsSuccessStatusCode)
			{
				// The body is read only when a reason phrase exists, because the static overload
				// ignores content unless the phrase is non-blank. A blank phrase goes through the
				// body-less check instead.
				if (!string.IsNullOrWhiteSpace(this.ReasonPhrase))
				{
					string content = await this.GetContentAsStringAsync().ConfigureAwait(false);
					HttpResponse.EnsureSuccessStatusCode(this.StatusCode, this.ReasonPhrase, !this.IsSuccessStatusCode, content);
				}
				else
				{
					this.EnsureSuccessStatusCode();
				}
			}
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Gets HTTP content as an array of bytes  as an asynchronous operation.
		/// </summary>
		/// <returns>Returns <see cref="Task"/>. The task object representing the asynchronous operation.</returns>
		///--------------------------------------------------------------------------------
		public async Task<byte[]> GetContentAsByteArrayAsync()
		{
			return await this.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Gets HTTP content as a stream as an asynchronous operation.
		/// </summary>
		/// <returns>Returns <see cref="Task"/>. The task object representing the asynchronous operation.</returns>
		///--------------------------------------------------------------------------------
		public async Task<Stream> GetContentAsStreamAsync()
		{
			return await this.Content.ReadAsStreamAsync().ConfigureAwait(false);
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Gets HTTP content as a string as an asynchronous operation.
		/// </summary>
		/// <returns>Returns <see cref="Task"/>. The task object representing the asynchronous operation.</returns>
		///--------------------------------------------------------------------------------
		public async Task<string> GetContentAsStringAsync()
		{
			return await this.Content.ReadAsStringAsync().ConfigureAwait(false);
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Gets HTTP content in its deserialized form as an asynchronous operation.
		/// </summary>
		/// <returns>Returns <see cref="Task"/>. The task object representing the asynchronous operation.</returns>
		///--------------------------------------------------------------------------------
		public async Task<T> GetContentResolvedAsync<T>()
		{
			// Shorthand that always requires a success status before deserializing.
			return await this.GetContentResolvedAsync<T>(true).ConfigureAwait(false);
		}
		///--------------------------------------------------------------------------------
		/// <summary>
		/// Gets HTTP content in its deserialized form as an asynchronous operation.
		/// </summary>
		/// <returns>Returns <see cref="Task"/>. The task object representing the asynchronous operation.</returns>
		///--------------------------------------------------------------------------------
		public async Task<T> GetContentResolvedAsync<T>(bool requireSuccessStatusCode)
		{
			// A 204 returns default(T) at once, without reading the body or checking the status.
			if (this.StatusCode == HttpStatusCode.NoContent)
				return default(T);

			// The body is read once, so the same string feeds both the error check and the
			// deserialization.
			string content = await this.GetContentAsStringAsync().ConfigureAwait(false);
			// When requireSuccessStatusCode is false, the body of a failed response is
			// deserialized as T as if it were a success.
			if (requireSuccessStatusCode)
			{
				this.EnsureSuccessStatusCode(content);
			}

			return SerializerManager.Current.Deserialize<T>(content);
		}
	}
}
