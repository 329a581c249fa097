namespace Zendenia.Net
{
	/// <summary>
	/// Creates HTTP clients.
	/// </summary>
	public interface IHttpClientFactory
	{
		/// <summary>
		/// Returns a client that sends its requests with the specified settings.
		/// </summary>
		/// <param name="settings">The client settings.</param>
		IHttpClient GetHttpClient(HttpClientSettings settings);
	}
}
