namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="ServerConnection"/>.</summary>
	public sealed class ServerConnectionCollection : Zendenia.Data.ServiceCollectionBase<ServerConnection>
	{
	}
}
