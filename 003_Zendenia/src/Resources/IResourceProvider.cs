using System.Globalization;

namespace Zendenia.Resources
{
	public interface IResourceProvider
	{
		#region Public Methods

		/// <summary>
		/// Looks the key up in the current UI culture; a null group means the provider's default.
		/// </summary>
		string GetString(string group, string key);
		string GetString(string group, string key, CultureInfo culture);

		#endregion
	}
}
