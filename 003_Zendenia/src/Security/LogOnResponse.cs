/*
 * Groups what a log-on produces: the authorization and token replies, the user reply as a raw
 * string, and a StoreResponses flag.
 */
using System.Resources;

using Zendenia.Serialization;

namespace Zendenia.Security
{
	public class LogOnResponse
	{
		#region Properties

		public AuthorizeResponse AuthorizeResponse { get; set; }
		public TokenResponse TokenResponse { get; set; }
		public string UserResponse { get; set; }
		public bool StoreResponses { get; set; }

		#endregion
	}
}
