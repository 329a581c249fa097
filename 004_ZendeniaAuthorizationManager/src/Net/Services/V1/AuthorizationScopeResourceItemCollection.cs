namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="AuthorizationScopeResourceItem"/>.</summary>
	public sealed class AuthorizationScopeResourceItemCollection : Zendenia.Data.ServiceCollectionBase<AuthorizationScopeResourceItem>
	{
	}
}
