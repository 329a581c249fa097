namespace Zendenia.Security
{
	/// <summary>
	/// What an authorize redirect carried: a code, tokens, a posted form or an error.
	/// </summary>
	public enum AuthorizeResponseType
	{
		Unknown,
		AuthorizationCode,
		Token,
		FormPost,
		Error
	}
}
