namespace Zendenia.Security
{
	/// <summary>
	/// The outcome of validating an identity. Merged results keep the greatest value, so Valid
	/// stays lowest and each failure ranks above it.
	/// </summary>
	public enum IdentityStatus
	{
		Valid,
		NotApplied,
		Unauthorized,
		UnauthorizedAuthenticationMethod,
		Invalid
	}
}
