/*
 * Holds the settings for UserEmailValidatorFactory and converts them to and from text with the
 * current serializer.
 */
using System.Collections.ObjectModel;
using System.Security.Principal;
using Zendenia.Serialization;

namespace Zendenia.Web.Security
{
	public class UserEmailValidatorFactoryContext
	{
		public string AuthorityUserInfoEndpoint { get; set; }
		public Collection<string> IgnoredUsers { get; set; }

		public static UserEmailValidatorFactoryContext Deserialize(string value)
		{
			return Deserialize(value, null);
		}
		public static UserEmailValidatorFactoryContext Deserialize(string value, UserEmailValidatorFactoryContext defaultValue)
		{
			// The one-argument overload passes null as this fallback, so its callers can receive a
			// null context.
			return Zendenia.Serialization.SerializerManager.Current.TryDeserialize(value, () =>
			{
				return defaultValue;
			});
		}
		public string Serialize()
		{
			return Serialize(this);
		}
		public static string Serialize(UserEmailValidatorFactoryContext context)
		{
			return Zendenia.Serialization.SerializerManager.Current.SerializeObject(context);
		}
	}
}
