namespace Zendenia.UI.Messaging
{
	/// <summary>
	/// Represents an HttpResponse item.
	/// </summary>
	/// <remarks>
	/// The HttpResponseItem class represents an item available in the HttpResponse communication category.
	/// </remarks>
	public class HttpResponseItem
	{
		/// <summary>
		/// Gets or sets the response.
		/// </summary>
		/// <value>The response.</value
		/// <remarks>
		/// The Response property gets or sets the response.
		/// </remarks>
		public Zendenia.Net.HttpResponse Response { get; set; }

		/// <summary>
		/// Gets or sets the location.
		/// </summary>
		/// <value>The location.</value
		/// <remarks>
		/// The Location property gets or sets the location.
		/// </remarks>
		public System.Uri Location { get; set; }

		/// <summary>
		/// Gets or sets the content.
		/// </summary>
		/// <value>The content.</value>
		/// <remarks>
		/// The Content property gets or sets the content.
		/// </remarks>
		public string Content { get; set; }
	}
}
