using System;
using System.Threading.Tasks;

namespace Zendenia.Net
{
	/// <summary>
	/// Sends SOAP requests.
	/// </summary>
	public interface ISoapClient
	{
		/// <summary>
		/// Sends the specified SOAP content to the specified uri as an asynchronous operation.
		/// </summary>
		Task<HttpResponse> SendSoapAsync(Uri requestUri, string soapAction, string content);
	}
}
