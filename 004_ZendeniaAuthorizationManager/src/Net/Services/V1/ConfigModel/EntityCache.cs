namespace Zendenia.AuthorizationManager.Net.Services.V1.ConfigModel
{
	/// <summary>
	/// The cache of user configurations and server connections that ISystemContext names; no
	/// job of the program keeps anything in it.
	/// </summary>
	public class EntityCache
	{
	}
}
