/*
 * Wraps one System.Net.Http.HttpClient. Its handler and default headers are fixed from
 * HttpClientSettings in the constructor. Every public verb method builds a body (none, JSON, text
 * of a media type, form, or stream) and ends in the private SendAsync. That method adds the
 * current AuthenticationHeader, sends the request, and copies the status, reason, Location header
 * and content into an HttpResponse. Only AuthenticationHeader is read again on each call; all
 * other settings stay as they were at construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Zendenia.Net.Mime;

namespace Zendenia.Net
{
	/// <summary>
	/// Sends HTTP requests through System.Net.Http with the settings it was created with: base
	/// address, timeout, redirection, credentials, proxy, accepted types and languages, range and
	/// custom headers.
	/// </summary>
	public class HttpClient : IHttpClient
	{
		#region Properties

		/// <summary>
		/// Gets or sets the authentication header sent with each request.
		/// </summary>
		public AuthenticationHeader AuthenticationHeader { get; set; }
		/// <summary>
		/// Created once in the constructor and shared by all requests of this instance.
		/// </summary>
		private System.Net.Http.HttpClient InternalClient { get; set; }

		#endregion

		#region Methods

		public async Task<HttpResponse> DeleteAsync(Uri requestUri, CancellationToken cancellationToken)
		{
			// ResponseContentRead means the task completes only after the whole body has been
			// buffered.
			return await this.SendAsync(requestUri, HttpMethod.Delete, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> GetAsync(Uri requestUri, HttpCompletionOption completionOption, CancellationToken cancellationToken)
		{
			return await this.SendAsync(requestUri, HttpMethod.Get, completionOption, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> PostAsync(Uri requestUri, string json, CancellationToken cancellationToken)
		{
			// The text is sent as UTF-8 with the JSON media type.
			return await this.SendAsync(requestUri, HttpMethod.Post, json, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> PostAsync(Uri requestUri, string content, MediaType mediaType, CancellationToken cancellationToken)
		{
			return await this.SendAsync(requestUri, HttpMethod.Post, content, mediaType, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> PostAsync(Uri requestUri, Dictionary<string, string> form, CancellationToken cancellationToken)
		{
			return await this.SendAsync(requestUri, HttpMethod.Post, form, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		/// <summary>
		/// bufferSize is the chunk size StreamContent uses while reading the stream.
		/// </summary>
		public async Task<HttpResponse> PostAsync(Uri requestUri, Stream content, int bufferSize, CancellationToken cancellationToken)
		{
			return await this.SendAsync(requestUri, HttpMethod.Post, content, bufferSize, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> PutAsync(Uri requestUri, string json, CancellationToken cancellationToken)
		{
			return await this.SendAsync(requestUri, HttpMethod.Put, json, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> PutAsync(Uri requestUri, string content, MediaType mediaType, CancellationToken cancellationToken)
		{
			return await this.SendAsync(requestUri, HttpMethod.Put, content, mediaType, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> PutAsync(Uri requestUri, Dictionary<string, string> form, CancellationToken cancellationToken)
		{
			return await this.SendAsync(requestUri, HttpMethod.Put, form, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> PutAsync(Uri requestUri, Stream content, int bufferSize, CancellationToken cancellationToken)
		{
			return await this.SendAsync(requestUri, HttpMethod.Put, content, bufferSize, HttpCompletionOption.ResponseContentRead, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, HttpCompletionOption completionOption, CancellationToken cancellationToken)
		{
			// A null content sends the request with no body.
			return await this.SendAsync(requestUri, method, (System.Net.Http.HttpContent)null, completionOption, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, string json, HttpCompletionOption completionOption, CancellationToken cancellationToken)
		{
			return await this.SendAsync(requestUri, method, json, MediaType.ApplicationJson, completionOption, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, string content, MediaType mediaType, HttpCompletionOption completionOption, CancellationToken cancellationToken)
		{
			// The content type header carries the media type name and a UTF-8 charset.
			var body = new System.Net.Http.StringContent(content, Encoding.UTF8, MediaTypeManager.GetMediaTypeName(mediaType));
			return await this.SendAsync(requestUri, method, body, completionOption, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, Dictionary<string, string> form, HttpCompletionOption completionOption, CancellationToken cancellationToken)
		{
			// Encodes the pairs as key=value joined by "&", with the form URL-encoded content
			// type.
			var body = new System.Net.Http.FormUrlEncodedContent(form);
			return await this.SendAsync(requestUri, method, body, completionOption, cancellationToken).ConfigureAwait(false);
		}
		public async Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, Stream content, int bufferSize, HttpCompletionOption completionOption, CancellationToken cancellationToken)
		{
			var body = new System.Net.Http.StreamContent(content, bufferSize);
			return await this.SendAsync(requestUri, method, body, completionOption, cancellationToken).ConfigureAwait(false);
		}
		public override string ToString()
		{
			return "HttpClient - System.Net.Http.HttpClient";
		}

		/// <summary>
		/// The request and its content are not disposed, so a stream handed in stays open for the
		/// caller; the response content stays readable through the returned object.
		/// </summary>
		private async Task<HttpResponse> SendAsync(Uri requestUri, HttpMethod method, System.Net.Http.HttpContent content, HttpCompletionOption completionOption, CancellationToken cancellationToken)
		{
			// The verb name is upper-cased, so HttpMethod.Delete is sent as "DELETE". A relative
			// requestUri is resolved against the client's BaseAddress.
			var request = new System.Net.Http.HttpRequestMessage(new System.Net.Http.HttpMethod(method.ToString().ToUpperInvariant()), requestUri) { Content = content };
			// Set per request, so a change to the property applies from the next call on.
			if (this.AuthenticationHeader != null)
				request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(this.AuthenticationHeader.Scheme, this.AuthenticationHeader.Parameter);
			// The completion option is cast by its numeric value. A response with an error status
			// is returned, not thrown, so callers must check StatusCode.
			var response = await this.InternalClient.SendAsync(request, (System.Net.Http.HttpCompletionOption)completionOption, cancellationToken).ConfigureAwait(false);
			// Location is the only response header copied.
			return new HttpResponse
			{
				Content = response.Content != null ? new HttpContent(response.Content) : null,
				Headers = new HttpResponseHeaders { Location = response.Headers.Location },
				ReasonPhrase = response.ReasonPhrase,
				StatusCode = response.StatusCode
			};
		}

		/// <summary>
		/// Values of the settings win; the proxy and the two credential flags fall back to
		/// HttpSystemContext.Current.
		/// </summary>
		private static System.Net.Http.HttpClientHandler GetHandler(HttpClientSettings settings)
		{
			// Example: PreAuthenticate null in the settings and true in the current context gives
			// true. Null in both gives false.
			var handler = new System.Net.Http.HttpClientHandler
			{
				AllowAutoRedirect = settings.AllowAutoRedirect,
				PreAuthenticate = settings.PreAuthenticate ?? HttpSystemContext.Current.PreAuthenticate ?? false,
				UseDefaultCredentials = settings.UseDefaultCredentials ?? HttpSystemContext.Current.UseDefaultCredentials ?? false
			};
			// Left at the handler's default unless set.
			if (settings.MaxRequestContentBufferSize.HasValue)
				handler.MaxRequestContentBufferSize = settings.MaxRequestContentBufferSize.Value;
			var proxy = settings.ProxySettings ?? HttpSystemContext.Current.Proxy;
			// With no proxy address the handler keeps its default proxy behaviour.
			if (!string.IsNullOrWhiteSpace(proxy?.Address))
			{
				var webProxy = new WebProxy(proxy.Address) { UseDefaultCredentials = proxy.UseDefaultCredentials ?? false };
				// Explicit proxy credentials are set only when a user name is given.
				if (!string.IsNullOrWhiteSpace(proxy.Credentials?.UserName))
					webProxy.Credentials = new NetworkCredential(proxy.Credentials.UserName, proxy.Credentials.Password, proxy.Credentials.Domain);
				handler.Proxy = webProxy;
				handler.UseProxy = true;
			}
			return handler;
		}
		private static IEnumerable<string> GetLanguages(HttpClientSettings settings)
		{
			var hasHeaders = settings.LanguageHeaders != null && settings.LanguageHeaders.Count > 0;
			// A policy matched by no case gives no languages.
			switch (settings.LanguagePolicy)
			{
				case LanguagePolicy.LanguageHeadersOrCurrentCulture:
					if (hasHeaders)
						return GetLanguageHeaders(settings.LanguageHeaders);
					return GetCurrentCulture();
				case LanguagePolicy.LanguageHeaders:
					if (hasHeaders)
						return GetLanguageHeaders(settings.LanguageHeaders);
					// LanguageHeaders with an empty or null collection sends no Accept-Language
					// header.
					break;
				case LanguagePolicy.CurrentCulture:
					return GetCurrentCulture();
			}
			return new string[0];
		}
		private static IEnumerable<string> GetLanguageHeaders(LanguageHeaderCollection headers)
		{
			var result = new List<string>();
			foreach (var item in headers)
			{
				// Each header's text form is used as it stands, and blank ones are dropped.
				var value = item.ToString();
				if (!string.IsNullOrWhiteSpace(value))
					result.Add(value);
			}
			return result;
		}
		private static IEnumerable<string> GetCurrentCulture()
		{
			// The invariant culture has an empty name and gives no header.
			var name = CultureInfo.CurrentUICulture.Name;
			if (string.IsNullOrWhiteSpace(name))
				return new string[0];
			return new[] { name };
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a client with the specified settings; null gives the default settings.
		/// </summary>
		public HttpClient(HttpClientSettings settings)
		{
			settings = settings ?? new HttpClientSettings();
			var client = new System.Net.Http.HttpClient(GetHandler(settings));
			if (!string.IsNullOrWhiteSpace(settings.BaseAddress))
			{
				// Relative addresses are appended to the whole base address, as when a path is
				// joined to it with "/".
				var baseAddress = settings.BaseAddress.EndsWith("/") ? settings.BaseAddress : settings.BaseAddress + "/";
				client.BaseAddress = new Uri(baseAddress, UriKind.Absolute);
			}
			if (settings.Timeout.HasValue)
				client.Timeout = settings.Timeout.Value;
			var headers = client.DefaultRequestHeaders;
			if (settings.ResponseTypes != null)
			{
				foreach (var item in settings.ResponseTypes)
				{
					var value = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(MediaTypeManager.GetMediaTypeName(item.MediaType));
					value.Quality = item.Quality;
					// Accepted types keep the order they have in the settings.
					headers.Accept.Add(value);
				}
			}
			foreach (var item in GetLanguages(settings))
				headers.AcceptLanguage.Add(System.Net.Http.Headers.StringWithQualityHeaderValue.Parse(item));
			// Needs at least one end, because a range with neither end can't be built.
			if (settings.Range != null && (settings.Range.From.HasValue || settings.Range.To.HasValue))
				headers.Range = new System.Net.Http.Headers.RangeHeaderValue(settings.Range.From, settings.Range.To);
			if (settings.CustomHeaders != null)
			{
				foreach (var item in settings.CustomHeaders)
					headers.TryAddWithoutValidation(item.Name, item.Value);
			}
			// Stored on the instance rather than in the default headers, so it can still be
			// replaced after construction.
			this.AuthenticationHeader = settings.AuthenticationHeader;
			this.InternalClient = client;
		}

		#endregion
	}
}
