namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a server connection that criteria can refer to.
	/// </summary>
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
		ServerRemoteAddress,
		TokenType,
		UserConfigurationId,
		UserId
	}
}
