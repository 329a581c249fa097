namespace Zendenia.Net
{
	/// <summary>
	/// Explicit values: 0 waits for the content, 1 returns after the headers.
	/// </summary>
	public enum HttpCompletionOption
	{
		/// <summary>
		/// The operation should complete after reading the entire response including the content.
		/// </summary>
		ResponseContentRead = 0,
		/// <summary>
		/// The operation should complete as soon as a response is available and headers are read. The content is not read yet.
		/// </summary>
		ResponseHeadersRead = 1
	}
}
