/*
 * Adds string-URI overloads for DELETE, GET, POST, PUT and any-method requests to IHttpClient.
 * Each overload without a CancellationToken passes CancellationToken.None to the matching overload
 * that takes one. That overload parses the string into a Uri with UriKind.RelativeOrAbsolute and
 * forwards the rest of its arguments unchanged to a call that takes a Uri. Where that call also
 * takes an HttpCompletionOption, ResponseContentRead is supplied unless the caller gives one. No
 * state is kept, and every method returns the client's HttpResponse as is.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Zendenia.Net.Mime;

namespace Zendenia.Net
{
	/// <summary>
	/// Static because it only holds extension methods. Every await uses ConfigureAwait(false), so
	/// the continuations do not depend on the caller's synchronization context.
	/// </summary>
	public static class HttpClientExtension
	{
		/// <summary>
		/// Passing CancellationToken.None means a request started this way cannot be cancelled by
		/// the caller.
		/// </summary>
		public static async Task<HttpResponse> DeleteAsync(this IHttpClient client, string requestUri)
		{
			return await client.DeleteAsync(requestUri, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// RelativeOrAbsolute accepts both forms. For example, "/items?page=2" becomes a relative
		/// Uri, while a string with a scheme becomes an absolute one. A null string makes the Uri
		/// constructor throw ArgumentNullException, and malformed text throws UriFormatException,
		/// both before any request is sent.
		/// </summary>
		public static async Task<HttpResponse> DeleteAsync(this IHttpClient client, string requestUri, CancellationToken cancellationToken)
		{
			return await client.DeleteAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Pins ResponseContentRead as the completion option, so callers wanting a different option
		/// must use the four-argument overload.
		/// </summary>
		public static async Task<HttpResponse> GetAsync(this IHttpClient client, string requestUri)
		{
			return await client.GetAsync(requestUri, HttpCompletionOption.ResponseContentRead, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// This is the only GetAsync string overload that lets the caller choose the completion
		/// option. It forwards that option untouched, together with the parsed Uri.
		/// </summary>
		public static async Task<HttpResponse> GetAsync(this IHttpClient client, string requestUri, HttpCompletionOption completionOption, CancellationToken cancellationToken)
		{
			return await client.GetAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), completionOption, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// The body is a string forwarded as-is. Interpreting it as JSON is left to the Uri-based
		/// overload.
		/// </summary>
		public static async Task<HttpResponse> PostAsync(this IHttpClient client, string requestUri, string json)
		{
			return await client.PostAsync(requestUri, json, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PostAsync(this IHttpClient client, string requestUri, string json, CancellationToken cancellationToken)
		{
			return await client.PostAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), json, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Carries an explicit MediaType alongside the text, for bodies that are not passed through
		/// the json-string path.
		/// </summary>
		public static async Task<HttpResponse> PostAsync(this IHttpClient client, string requestUri, string content, MediaType mediaType)
		{
			return await client.PostAsync(requestUri, content, mediaType, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PostAsync(this IHttpClient client, string requestUri, string content, MediaType mediaType, CancellationToken cancellationToken)
		{
			return await client.PostAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), content, mediaType, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// The dictionary is handed on without copying or validation, so later changes to it by the
		/// caller are not guarded against here.
		/// </summary>
		public static async Task<HttpResponse> PostAsync(this IHttpClient client, string requestUri, Dictionary<string, string> form)
		{
			return await client.PostAsync(requestUri, form, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PostAsync(this IHttpClient client, string requestUri, Dictionary<string, string> form, CancellationToken cancellationToken)
		{
			return await client.PostAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), form, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// The Stream and bufferSize are passed through untouched. Reading, buffering and disposing
		/// the stream are all left to the Uri-based overload.
		/// </summary>
		public static async Task<HttpResponse> PostAsync(this IHttpClient client, string requestUri, Stream content, int bufferSize)
		{
			return await client.PostAsync(requestUri, content, bufferSize, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// The string is parsed before the stream is touched, so a bad URI throws without reading
		/// any content.
		/// </summary>
		public static async Task<HttpResponse> PostAsync(this IHttpClient client, string requestUri, Stream content, int bufferSize, CancellationToken cancellationToken)
		{
			return await client.PostAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), content, bufferSize, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// PUT overloads mirror the POST set one for one: json, content with MediaType, form
		/// dictionary, and stream with buffer size.
		/// </summary>
		public static async Task<HttpResponse> PutAsync(this IHttpClient client, string requestUri, string json)
		{
			return await client.PutAsync(requestUri, json, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PutAsync(this IHttpClient client, string requestUri, string json, CancellationToken cancellationToken)
		{
			return await client.PutAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), json, cancellationToken).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PutAsync(this IHttpClient client, string requestUri, string content, MediaType mediaType)
		{
			return await client.PutAsync(requestUri, content, mediaType, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PutAsync(this IHttpClient client, string requestUri, string content, MediaType mediaType, CancellationToken cancellationToken)
		{
			return await client.PutAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), content, mediaType, cancellationToken).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PutAsync(this IHttpClient client, string requestUri, Dictionary<string, string> form)
		{
			return await client.PutAsync(requestUri, form, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PutAsync(this IHttpClient client, string requestUri, Dictionary<string, string> form, CancellationToken cancellationToken)
		{
			return await client.PutAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), form, cancellationToken).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PutAsync(this IHttpClient client, string requestUri, Stream content, int bufferSize)
		{
			return await client.PutAsync(requestUri, content, bufferSize, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> PutAsync(this IHttpClient client, string requestUri, Stream content, int bufferSize, CancellationToken cancellationToken)
		{
			return await client.PutAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), content, bufferSize, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Sends a request with no body using the given HttpMethod. Like the other short overloads,
		/// it cannot be cancelled.
		/// </summary>
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method)
		{
			return await client.SendAsync(requestUri, method, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// No completion option can be chosen here, so the Uri overload always receives
		/// ResponseContentRead.
		/// </summary>
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method, CancellationToken cancellationToken)
		{
			return await client.SendAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), method, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Lets a body-carrying request use any HttpMethod instead of the fixed POST or PUT.
		/// </summary>
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method, string json)
		{
			return await client.SendAsync(requestUri, method, json, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method, string json, CancellationToken cancellationToken)
		{
			return await client.SendAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), method, json, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Same as the json variant, but the caller names the MediaType for the content string.
		/// </summary>
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method, string content, MediaType mediaType)
		{
			return await client.SendAsync(requestUri, method, content, mediaType, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method, string content, MediaType mediaType, CancellationToken cancellationToken)
		{
			return await client.SendAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), method, content, mediaType, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// The form dictionary travels with an arbitrary HttpMethod, not only POST or PUT.
		/// </summary>
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method, Dictionary<string, string> form)
		{
			return await client.SendAsync(requestUri, method, form, CancellationToken.None).ConfigureAwait(false);
		}
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method, Dictionary<string, string> form, CancellationToken cancellationToken)
		{
			return await client.SendAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), method, form, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// Stream counterpart of the method-specific SendAsync overloads.
		/// </summary>
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method, Stream content, int bufferSize)
		{
			return await client.SendAsync(requestUri, method, content, bufferSize, CancellationToken.None).ConfigureAwait(false);
		}
		/// <summary>
		/// Parses the URI and then forwards the method, stream, buffer size, ResponseContentRead
		/// and token, in that order.
		/// </summary>
		public static async Task<HttpResponse> SendAsync(this IHttpClient client, string requestUri, HttpMethod method, Stream content, int bufferSize, CancellationToken cancellationToken)
		{
			return await client.SendAsync(new Uri(requestUri, UriKind.RelativeOrAbsolute), method, content, bufferSize, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
	}
}
