namespace Zendenia.Net
{
	/// <summary>
	/// Creates a new <see cref="HttpClient"/> for each call.
	/// </summary>
	public class HttpClientFactory : IHttpClientFactory
	{
		public IHttpClient GetHttpClient(HttpClientSettings settings)
		{
			return new HttpClient(settings);
		}
		public override string ToString()
		{
			return "HttpClientFactory - Zendenia.Net.HttpClient";
		}
	}
}
