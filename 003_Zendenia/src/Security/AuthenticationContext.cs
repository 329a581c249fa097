/*
 * Encodes a two-factor provider as a "2fa:Provider" entry in a list of authentication context
 * references, and reads it back. GetAuthenticationContextReferences builds one entry.
 * GetTwoFactorProvider splits a "|"-separated string into entries, FindValue takes the value of
 * the first entry whose key matches, and ToEnum turns that text into a TwoFactorProvider with None
 * as the fallback.
 */
using Zendenia.Serialization;
using System.Collections.Generic;

namespace Zendenia.Security
{
	public static class AuthenticationContext
	{
		public const string KeyValueSeparator = ":";
		public const string ItemSeparator = "|";

		public static string FindValue(IEnumerable<string> values, string key)
		{
			if (values == null)
				return null;
			foreach (var value in values)
			{
				// Empty parts are dropped, so an entry like "2fa:" yields one part and is skipped.
				// Only the second part is used, so "2fa:Sms:x" yields "Sms".
				var item = value.Split(KeyValueSeparator, System.StringSplitOptions.RemoveEmptyEntries);
				if (item.Length > 1)
				{
					// The first entry whose key matches wins; later entries with the same key are
					// never reached.
					if (item[0].Equals(key, true, System.StringComparison.OrdinalIgnoreCase))
						return item[1];
				}
			}
			return null;
		}

		public static string GetAuthenticationContextReferences(TwoFactorProvider provider)
		{
			switch (provider)
			{
				case TwoFactorProvider.Email:
				case TwoFactorProvider.Sms:
					// For example, Sms gives "2fa:Sms"; every other provider, None included, falls
					// through to null.
					return string.Concat("2fa", KeyValueSeparator, provider.ToString());
			}
			return null;
		}

		public static TwoFactorProvider GetTwoFactorProvider(string authenticationContextReferences)
		{
			if (string.IsNullOrWhiteSpace(authenticationContextReferences))
				return TwoFactorProvider.None;
			return GetTwoFactorProvider(authenticationContextReferences.Split(ItemSeparator, System.StringSplitOptions.RemoveEmptyEntries));
		}

		public static TwoFactorProvider GetTwoFactorProvider(IEnumerable<string> authenticationContextReferences)
		{
			// FindValue returns null when no entry has the "2fa" key, and None is the fallback
			// handed to ToEnum.
			return FindValue(authenticationContextReferences, "2fa").ToEnum<TwoFactorProvider>(TwoFactorProvider.None);
		}
	}
}
