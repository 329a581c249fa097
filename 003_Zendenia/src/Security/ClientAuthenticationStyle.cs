namespace Zendenia.Security
{
	/// <summary>
	/// How the client id and secret reach the token endpoint: not at all, as a basic
	/// authentication header, or as form values.
	/// </summary>
	public enum ClientAuthenticationStyle
	{
		None,
		BasicAuthentication,
		PostValues
	}
}
