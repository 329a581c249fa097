/*
 * Converts a UserResponse to and from text through SerializerManager.Current. Deserialize calls
 * TryDeserialize with a factory that returns an instance with RememberMe set to false, and
 * serializing passes Formatting.None.
 */
using Zendenia.Serialization;

namespace Zendenia.Security
{
	public class UserResponse
	{
		#region Properties

		public string UserName { get; set; }
		public bool RememberMe { get; set; }

		#endregion

		#region Methods

		public static UserResponse Deserialize(string value)
		{
			return SerializerManager.Current.TryDeserialize<UserResponse>(value, () => new UserResponse() { RememberMe = false });
		}

		public string Serialize()
		{
			return Serialize(this);
		}

		public static string Serialize(UserResponse item)
		{
			return SerializerManager.Current.SerializeObject(item, Formatting.None);
		}

		#endregion
	}
}
