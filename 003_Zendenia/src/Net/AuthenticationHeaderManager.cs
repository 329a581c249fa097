namespace Zendenia.Net
{
	/// <summary>
	/// Provides a static class to manage authentication headers.
	/// </summary>
	public static class AuthenticationHeaderManager
	{
		/// <summary>
		/// Creates a new instance of the <see cref="AuthenticationHeader"/> class with the Basic scheme.
		/// </summary>
		/// <param name="userName">
		/// A <see cref="System.String">String</see> value that represents the user name header.
		/// </param>
		/// <param name="password">
		/// A <see cref="System.String">String</see> value that represents the password header.
		/// </param>
		public static AuthenticationHeader NewBasicHeader(string userName, string password)
		{
			return new AuthenticationHeader
			{
				Scheme = "Basic",
				Parameter = EncodeCredential(userName, password),
			};
		}


		/// <summary>
		/// Creates a new instance of the <see cref="AuthenticationHeader"/> class with the Bearer scheme.
		/// </summary>
		/// <param name="token">
		/// A <see cref="System.String">String</see> value that represents the token header.
		/// </param>
		public static AuthenticationHeader NewBearerHeader(string token)
		{
			// The token is stored as given, with no encoding or validation.
			return new AuthenticationHeader
			{
				Scheme = "Bearer",
				Parameter = token,
			};
		}


		#region Helpers

		/// <summary>
		/// Encode user name and password credentials for authentication
		/// </summary>
		/// <param name="userName">
		/// A <see cref="System.String">String</see> value that represents the user name header.
		/// </param>
		/// <param name="password">
		/// A <see cref="System.String">String</see> value that represents the password header.
		/// </param>
		private static string EncodeCredential(string userName, string password)
		{
			// Builds "user:password". For example, "ann" and "pw" become "ann:pw" before encoding.
			// A colon inside the user name would make the split point ambiguous.
			string credential = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1}", userName, password);
			// The UTF-8 bytes of "ann:pw" encode to the Base64 text "YW5uOnB3", which becomes the
			// Basic parameter.
			return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(credential));
		}

		#endregion
	}
}
