// Works around Mono's System.Web, whose response stream refuses an empty buffer: the empty content of a HEAD answer goes out as an empty stream.
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.Web.IO.Host
{
	/// <summary>
	/// Hands the content headers of a HEAD answer (length, range, type, file name) on with an empty
	/// stream in place of its content, which Mono's HttpResponseStream.Write(new byte[0], 0, 0)
	/// would fail on before any header is sent.
	/// </summary>
	public class HeadContentHandler : DelegatingHandler
	{
		#region Methods

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			var response = await base.SendAsync(request, cancellationToken);
			if (request.Method == HttpMethod.Head && response.Content != null)
			{
				var content = new StreamContent(Stream.Null);
				foreach (var header in response.Content.Headers)
					content.Headers.TryAddWithoutValidation(header.Key, header.Value);
				response.Content = content;
			}
			return response;
		}

		#endregion
	}
}
