namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="UserConfiguration"/>.</summary>
	public sealed class UserConfigurationCollection : Zendenia.Data.ServiceCollectionBase<UserConfiguration>
	{
	}
}
