namespace Zendenia.AuthorizationManager.Data.Fields
{
	/// <summary>
	/// Names the fields of a claim that criteria can refer to.
	/// </summary>
	public enum ClaimField
	{
		ClaimId,
		ClaimType,
		Value
	}
}
