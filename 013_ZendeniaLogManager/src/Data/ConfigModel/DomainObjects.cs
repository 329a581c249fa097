/*
 * Holds the names of the ServerConnection, UserConfiguration and LogContext domain objects as
 * compile-time string constants.
 */
using Zendenia.LogManager.Net.Services.V1;

namespace Zendenia.LogManager.Data.ConfigModel
{
	public static class DomainObjects
	{
		#region Properties
		
		public const string ServerConnection = "ServerConnection";
		public const string UserConfiguration = "UserConfiguration";
		public const string LogContext = "LogContext";
		#endregion
	}
}
