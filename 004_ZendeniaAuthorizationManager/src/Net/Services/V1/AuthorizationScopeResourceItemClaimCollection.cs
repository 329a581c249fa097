namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="AuthorizationScopeResourceItemClaim"/>.</summary>
	public sealed class AuthorizationScopeResourceItemClaimCollection : Zendenia.Data.ServiceCollectionBase<AuthorizationScopeResourceItemClaim>
	{
	}
}
