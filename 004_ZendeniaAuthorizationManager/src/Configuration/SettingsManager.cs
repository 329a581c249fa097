using Zendenia.Serialization;

namespace Zendenia.AuthorizationManager.Configuration
{
	/// <summary>
	/// Reads the version and the settings of the security token service: the user configuration's
	/// value where it holds one, else the application setting of the same name.
	/// </summary>
	public static class SettingsManager
	{
		#region Properties

		public const string CurrentVersionParameterName = "CurrentVersion";
		public const string STSAddressParameterName = "STSAddress";
		public const string STSClientIdParameterName = "STSClientId";
		public const string STSClientSecretParameterName = "STSClientSecret";
		public const string TwoFactorProviderParameterName = "TwoFactorProvider";

		/// <summary>
		/// Gets the version of the running program, which the start compares with the stored one.
		/// </summary>
		public static string CurrentVersion
		{
			get { return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[CurrentVersionParameterName] as string; }
		}
		public static string STSAddressResolved
		{
			get { return GetResolved(SystemContext.Current.UserConfiguration?.STSAddress, STSAddressParameterName); }
		}
		public static string STSClientIdResolved
		{
			get { return GetResolved(SystemContext.Current.UserConfiguration?.STSClientId, STSClientIdParameterName); }
		}
		public static string STSClientSecretResolved
		{
			get { return GetResolved(SystemContext.Current.UserConfiguration?.STSClientSecret, STSClientSecretParameterName); }
		}
		/// <summary>
		/// Gets the second factor asked for at log-on; None when it is not set.
		/// </summary>
		public static Zendenia.Security.TwoFactorProvider TwoFactorProvider
		{
			get { return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[TwoFactorProviderParameterName].ToEnum(Zendenia.Security.TwoFactorProvider.None); }
		}

		#endregion
		#region Private Methods

		private static string GetResolved(string value, string parameterName)
		{
			if (!string.IsNullOrWhiteSpace(value))
				return value;
			return Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings[parameterName] as string;
		}

		#endregion
	}
}
