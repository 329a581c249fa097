using System;
using Zendenia.Serialization;

namespace Zendenia.Data
{
	/// <summary>
	/// Provides procedures that build key/value collections.
	/// </summary>
	public static class KeyValueManager
	{
		#region Public Static Methods

		/// <summary>
		/// Creates a collection with one item per member of the enumeration, in declaration order.
		/// The key is the member's Description attribute text, or its name when it has none.
		/// </summary>
		public static KeyValueCollection<string, T> FromEnum<T>() where T : struct
		{
			var result = new KeyValueCollection<string, T>();
			foreach (T item in Enum.GetValues(typeof(T)))
			{
				result.Add(item.GetDescription(), item);
			}
			return result;
		}

		#endregion
	}
}
