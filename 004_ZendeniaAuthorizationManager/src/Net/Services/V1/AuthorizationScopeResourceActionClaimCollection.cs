namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="AuthorizationScopeResourceActionClaim"/>.</summary>
	public sealed class AuthorizationScopeResourceActionClaimCollection : Zendenia.Data.ServiceCollectionBase<AuthorizationScopeResourceActionClaim>
	{
	}
}
