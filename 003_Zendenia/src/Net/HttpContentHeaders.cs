namespace Zendenia.Net
{
	/// <summary>
	/// Represents a collection of HTTP content headers.
	/// </summary>
	public class HttpContentHeaders
	{
		/// <summary>
		/// Get or sets the Content-Disposition header.
		/// </summary>
		public ContentDispositionHeaderValue ContentDisposition { get; set; }

		/// <summary>
		/// Get or sets the Content-Length header.
		/// </summary>
		public long? ContentLength { get; set; }

		/// <summary>
		/// Get or sets the Content-Range header.
		/// </summary>
		public ContentRangeHeaderValue ContentRange { get; set; }

		/// <summary>
		/// Get or sets the Content-Type header.
		/// </summary>
		public MediaTypeHeaderValue ContentType { get; set; }

		/// <summary>
		/// Get or sets the Expires header.
		/// </summary>
		public System.DateTimeOffset? Expires { get; set; }

		/// <summary>
		/// Get or sets the Last-Modified header.
		/// </summary>
		public System.DateTimeOffset? LastModified { get; set; }
	}
}
