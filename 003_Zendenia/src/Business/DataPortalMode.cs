namespace Zendenia.Business
{
	/// <summary>
	/// Where a data portal operation runs: on this tier, or through the remote service.
	/// </summary>
	public enum DataPortalMode
	{
		Local,
		RemoteAccess
	}
}
