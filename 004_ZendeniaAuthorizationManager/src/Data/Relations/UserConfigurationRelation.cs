namespace Zendenia.AuthorizationManager.Data.Relations
{
	/// <summary>
	/// Relation paths from a user configuration; each name extends a shorter one by one step.
	/// </summary>
	public enum UserConfigurationRelation
	{
		ServerConnections,
		ServerConnectionsUserConfiguration
	}
}
