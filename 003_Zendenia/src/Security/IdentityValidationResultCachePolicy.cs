namespace Zendenia.Security
{
	/// <summary>
	/// Which merged validation results are cached per identity name: none, only valid ones, or all.
	/// </summary>
	public enum IdentityValidationResultCachePolicy
	{
		None,
		Valid,
		All
	}
}
