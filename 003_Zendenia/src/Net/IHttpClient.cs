using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Zendenia.Net.Mime;

namespace Zendenia.Net
{
	/// <summary>
	/// Sends HTTP requests and returns their responses. The string-address forms are in
	/// <see cref="HttpClientExtension"/>.
	/// </summary>
	public interface IHttpClient
	{
		/// <summary>
		/// Gets or sets the authentication header sent with each request.
		/// </summary>
		AuthenticationHeader AuthenticationHeader { get; set; }

		Task<HttpResponse> DeleteAsync(Uri requestUri, CancellationToken cancellationToken);
		Task<HttpResponse> GetAsync(Uri requestUri, HttpCompletionOption completionOption, CancellationToken cancellationToken);
		/// <summary>
		/// Posts the string as a JSON body.
		/// </summary>
		Task<HttpResponse> PostAsync(Uri requestUri, string json, CancellationToken cancellationToken);
		Task<HttpResponse> PostAsync(Uri requestUri, string content, MediaType mediaType, CancellationToken cancellationToken);
		/// <summary>
		/// Posts the fields as a URL-encoded form.
		/// </summary>
		Task<HttpResponse> PostAsync(Uri requestUri, Dictionary<string, string> form, CancellationToken cancellationToken);
		Task<HttpResponse> PostAsync(Uri requestUri, Stream content, int bufferSize, CancellationToken cancellationToken);
		/// <summary>
		/// Puts the string as a JSON body.
		/// </summary>
		Task<HttpResponse> PutAsync(Uri requestUri, string json, CancellationToken cancellationToken);
		Task<HttpResponse> PutAsync(Uri requestUri, string content, MediaType mediaType, CancellationToken cancellationToken);
		/// <summary>
		/// Puts the fields as a URL-encoded form.
		/// </summary>
		Task<HttpResponse> PutAsync(Uri requestUri, Dictionary<string, string> form, CancellationToken cancellationToken);
		Task<HttpResponse> PutAsync(Uri requestUri, Stream content, int bufferSize, CancellationToken cancellationToken);
		Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, HttpCompletionOption completionOption, CancellationToken cancellationToken);
		/// <summary>
		/// Sends the string as a JSON body.
		/// </summary>
		Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, string json, HttpCompletionOption completionOption, CancellationToken cancellationToken);
		Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, string content, MediaType mediaType, HttpCompletionOption completionOption, CancellationToken cancellationToken);
		/// <summary>
		/// Sends the fields as a URL-encoded form.
		/// </summary>
		Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, Dictionary<string, string> form, HttpCompletionOption completionOption, CancellationToken cancellationToken);
		Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, Stream content, int bufferSize, HttpCompletionOption completionOption, CancellationToken cancellationToken);
	}
}
