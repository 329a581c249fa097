/*
 * Fills in the token endpoint, client id and client secret for the base authentication strategy;
 * each getter reads SecurityManager or SettingsManager on every access, caching nothing.
 */
using Zendenia.AuthorizationManager.Configuration;

namespace Zendenia.AuthorizationManager.Security
{
	public class AuthenticationStrategy : Zendenia.Security.AuthenticationStrategyBase
	{
		protected override string AuthorityTokenEndpoint
		{
			get { return SecurityManager.AuthorityTokenEndpoint; }
		}
		protected override string ClientId
		{
			get { return SettingsManager.STSClientIdResolved; }
		}
		protected override string ClientSecret
		{
			get { return SettingsManager.STSClientSecretResolved; }
		}
	}
}
