using System.ComponentModel;
using System.Reflection;

namespace Zendenia.Serialization
{
	public static class EnumExtension
	{
		#region Methods

		/// <summary>
		/// Returns the Description attribute text when the enum member has one, otherwise the
		/// member name.
		/// </summary>
		public static string GetDescription<T>(this T value) where T : struct
		{
			var type = typeof(T);
			var name = value.ToString();

			// Flags combinations and undefined values produce names that are not fields, so
			// GetDeclaredField returns null and the name itself is returned.
			var obj = type.GetTypeInfo().GetDeclaredField(name)?.GetCustomAttribute(typeof(DescriptionAttribute), false);
			if (obj != null)
				return ((DescriptionAttribute)obj).Description;

			return name;
		}

		#endregion
	}
}
