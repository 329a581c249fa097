using Zendenia.AuthorizationManager.Configuration;

namespace Zendenia.AuthorizationManager.Security
{
	/// <summary>
	/// Gives the OpenID Connect endpoints of the security token service at the resolved STS
	/// address; null while no address is set, so the client then does not log on.
	/// </summary>
	public static class SecurityManager
	{
		#region Properties

		public static string AuthorizeEndpoint
		{
			get { return GetEndpoint("connect/authorize"); }
		}
		public static string AuthorityTokenEndpoint
		{
			get { return GetEndpoint("connect/token"); }
		}
		public static string LogOffEndpoint
		{
			get { return GetEndpoint("connect/endsession"); }
		}

		#endregion
		#region Private Methods

		private static string GetEndpoint(string path)
		{
			var address = SettingsManager.STSAddressResolved;
			if (string.IsNullOrWhiteSpace(address))
				return null;
			return address.TrimEnd('/') + "/" + path;
		}

		#endregion
	}
}
