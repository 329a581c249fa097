/*
 * Carries one server's fetch: its manager and matched connection going in, and either the fetched
 * authorization scopes or the caught exception coming out.
 */
using System;
using Zendenia.Data;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Net.Services.V1;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public class DataFetchResult
	{
		#region Public properties

		public ServerManager ServerManager { get; set; }
		public IServerConnection ServerConnection { get; set; }
		public AuthorizationScopeCollection AuthorizationScopes { get; set; }
		public Exception Exception { get; set; }

		#endregion
	}
}
