/*
 * Holds the settings for UserAuthenticationMethodValidatorFactory and converts them to and from
 * text with the current serializer.
 */
using System.Collections.ObjectModel;
using System.Security.Principal;
using Zendenia.Reflection;
using Zendenia.Security;
using Zendenia.Serialization;

namespace Zendenia.Web.Security
{
	public class UserAuthenticationMethodValidatorFactoryContext
	{
		public string AuthenticationMethod { get; set; }
		public Collection<string> IgnoredUsers { get; set; }

		public static UserAuthenticationMethodValidatorFactoryContext Deserialize(string value)
		{
			return Deserialize(value, null);
		}
		public static UserAuthenticationMethodValidatorFactoryContext Deserialize(string value, UserAuthenticationMethodValidatorFactoryContext defaultValue)
		{
			// The callback supplies the caller's default as TryDeserialize's fallback result. The
			// one-argument overload passes null, so its callers must handle a null context.
			return Serialization.SerializerManager.Current.TryDeserialize(value, () =>
			{
				return defaultValue;
			});
		}
		public string Serialize()
		{
			return Serialize(this);
		}
		public static string Serialize(UserAuthenticationMethodValidatorFactoryContext context)
		{
			return Serialization.SerializerManager.Current.SerializeObject(context);
		}
	}
}
