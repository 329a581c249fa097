using System.Threading.Tasks;

namespace Zendenia.Net
{
	/// <summary>
	/// Provides extension methods for the <see cref="ISoapClient"/> interface.
	/// </summary>
	public static class SoapClientExtension
	{
		/// <summary>
		/// Sends the specified content to the specified uri.
		/// </summary>
		/// <param name="client">
		/// The <see cref="ISoapClient"/> to handle the send operation.
		/// </param>
		/// <param name="requestUri">
		/// A <see cref="System.String">String</see> value that represents the request uri.
		/// </param>
		/// <param name="content">
		/// A <see cref="System.String">String</see> value that represents the http request content.
		/// </param>
		/// <param name="soapAction">
		/// A <see cref="System.String">String</see> value that represents the SOAP action.
		/// </param>
		public static async Task<HttpResponse> SendSoapAsync(this ISoapClient client, string requestUri, string content, string soapAction)
		{
			// RelativeOrAbsolute accepts relative text without throwing. Note that the content and
			// soapAction arguments are passed to the overload in swapped order.
			return await client.SendSoapAsync(new System.Uri(requestUri, System.UriKind.RelativeOrAbsolute), soapAction, content).ConfigureAwait(false);
		}
	}
}
