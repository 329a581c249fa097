/*
 * Lists server connection fields: address, provider, data source, credentials and token, enabled
 * and loaded flags, and links to user configuration and user.
 */
namespace Zendenia.LogManager.Data.Fields
{
	public enum ServerConnectionField
    {
        AccessToken, 
        AuthorizationServer, 
        ConnectionTypeId, 
        DataSource, 
        IsEnabled, 
        IsLoaded, 
        Name, 
        Password, 
        Provider, 
        ServerAddress, 
        ServerConnectionId, 
        TokenType, 
        UserConfigurationId, 
        UserId
    }
}
