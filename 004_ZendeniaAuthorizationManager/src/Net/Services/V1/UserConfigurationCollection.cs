namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>Represents a list of <see cref="UserConfiguration"/>.</summary>
	public sealed class UserConfigurationCollection : ServiceCollectionBase<UserConfiguration>
	{
	}
}
