/*
 * Reads a request's access token. The second space-separated part of the Authorization header is
 * used first, then the access_token form value.
 */
using System;
using System.Collections.Specialized;

namespace Zendenia.Web
{
	public static class RequestManager
	{
		#region Static methods

		/// <summary>Gets an access token.</summary>
		/// <param name="headers">The header values.</param>
		/// <param name="formValues">The form values.</param>
		public static string GetAccessToken(NameValueCollection headers, NameValueCollection formValues)
		{
			if (headers != null)
			{
				var authorization = headers["Authorization"];
				if (!string.IsNullOrWhiteSpace(authorization))
				{
					var authorizationValues = authorization.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
					// "Bearer abc" splits into ["Bearer","abc"] and returns "abc"; a one-word
					// header falls through to the form values.
					if (authorizationValues.Length > 1)
						return authorizationValues[1];
				}
			}
			if (formValues != null)
				return formValues["access_token"];
			return null;
		}

		#endregion
	}
}
