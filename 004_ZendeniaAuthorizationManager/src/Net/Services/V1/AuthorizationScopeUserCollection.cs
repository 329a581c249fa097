namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="AuthorizationScopeUser"/>.</summary>
	public sealed class AuthorizationScopeUserCollection : Zendenia.Data.ServiceCollectionBase<AuthorizationScopeUser>
	{
	}
}
