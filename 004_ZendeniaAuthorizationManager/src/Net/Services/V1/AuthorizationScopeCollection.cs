namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="AuthorizationScope"/>.</summary>
	public sealed class AuthorizationScopeCollection : Zendenia.Data.ServiceCollectionBase<AuthorizationScope>
	{
	}
}
