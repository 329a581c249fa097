namespace Zendenia.AuthorizationManager.Net.Services.V1.Model
{
	/// <summary>
	/// The cache of the web service's entities that ISystemContext names; no job of the program
	/// keeps anything in it.
	/// </summary>
	public class EntityCache
	{
	}
}
