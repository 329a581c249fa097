namespace Zendenia.AuthorizationManager.Data.Relations
{
	/// <summary>
	/// Relation paths from a server connection; each name extends a shorter one by one step.
	/// </summary>
	public enum ServerConnectionRelation
	{
		UserConfiguration,
		UserConfigurationServerConnections
	}
}
