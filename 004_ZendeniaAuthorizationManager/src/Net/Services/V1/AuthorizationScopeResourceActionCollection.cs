namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="AuthorizationScopeResourceAction"/>.</summary>
	public sealed class AuthorizationScopeResourceActionCollection : Zendenia.Data.ServiceCollectionBase<AuthorizationScopeResourceAction>
	{
	}
}
