/*
 * A plain property bag for the fields of an authorization reply: access and identity tokens, code,
 * error, lifetime, scope, state, token type and reply type. It has no logic or validation.
 */
using System.Resources;

using Zendenia.Serialization;

namespace Zendenia.Security
{
	public class AuthorizeResponse
	{
		#region Properties

		public string AccessToken { get; set; }
		public string Code { get; set; }
		public string Error { get; set; }
		public long ExpiresIn { get; set; }
		public string IdentityToken { get; set; }
		public AuthorizeResponseType ResponseType { get; set; }
		public string Scope { get; set; }
		public string State { get; set; }
		public string TokenType { get; set; }

		#endregion
	}
}
