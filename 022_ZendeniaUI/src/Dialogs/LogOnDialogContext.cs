/*
 * Holds the authorization request values a log-on dialog works with: endpoint, client id, response
 * type, scope, state, nonce, prompt, response mode and code challenge settings, together with
 * extra key/value pairs and the identity providers to offer, plus slots for the authorize response
 * and the user's raw response.
 */
using System.Collections.Generic;
using Zendenia.UI.Entities;
using Zendenia.Security;

namespace Zendenia.UI.Dialogs
{
	public class LogOnDialogContext
	{
		#region Public Properties

		public string AuthorizeEndpoint { get; set; }
		public string ClientId { get; set; }
		public string ResponseType { get; set; }
		public string Scope { get; set; }
		public string RedirectAddress { get; set; }
		public string State { get; set; }
		public string Nonce { get; set; }
		public string LogOnHint { get; set; }
		public string AuthenticationContextReferences { get; set; }
		public string Prompt { get; set; }
		public string ResponseMode { get; set; }
		public string CodeChallenge { get; set; }
		public string CodeChallengeMethod { get; set; }

		/// <summary>
		/// AdditionalValues and IdentityProviders have no initializer, so both stay null until
		/// assigned.
		/// </summary>
		public Dictionary<string, string> AdditionalValues { get; set; }
		public IdentityProviderCollection IdentityProviders { get; set; }

		public AuthorizeResponse AuthorizeResponse { get; set; }
		public string UserResponse { get; set; }
		public bool StoreResponses { get; set; }

		#endregion
	}
}
