namespace Zendenia.Security
{
	/// <summary>
	/// The second factor asked for at log-on, sent as "2fa:Email" or "2fa:Sms".
	/// </summary>
	public enum TwoFactorProvider
	{
		None,
		Email,
		Sms
	}
}
