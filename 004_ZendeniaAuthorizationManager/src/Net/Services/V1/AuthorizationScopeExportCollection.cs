namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="AuthorizationScopeExport"/>.</summary>
	public sealed class AuthorizationScopeExportCollection : Zendenia.Data.ServiceCollectionBase<AuthorizationScopeExport>
	{
	}
}
