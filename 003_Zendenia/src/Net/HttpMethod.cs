namespace Zendenia.Net
{
	public enum HttpMethod
	{
		/// <summary>
		/// Delete is the zero value and the default, not Get.
		/// </summary>
		Delete,
		/// <summary>Represents an HTTP GET protocol method.</summary>
		Get,
		/// <summary>
		/// Represents an HTTP HEAD protocol method. The HEAD method is identical to GET except that the server only returns message-headers in the response, without a message-body.
		/// </summary>
		Head,
		/// <summary>
		/// Represents an HTTP OPTIONS protocol method. The OPTIONS method represents a request for information about the communication options available on the request/response chain identified by the Request-URI.
		/// </summary>
		Options,
		/// <summary>Represents an HTTP POST protocol method that is used to post a new entity as an addition to a URI.</summary>
		Post,
		/// <summary>Represents an HTTP PUT protocol method that is used to replace an entity identified by a URI.</summary>
		Put,
		/// <summary>
		/// Represents an HTTP TRACE protocol method. The TRACE method is used to invoke a remote, application-layer loop- back of the request message.
		/// </summary>
		Trace,
	}
}
