/*
 * Implements IResourceProvider's string lookups on top of a System.Resources.ResourceManager
 * chosen by the derived class for each group and key.
 */
using System;
using System.Globalization;
using System.Text;
using System.Resources;

namespace Zendenia.Resources
{
	public abstract class ResourceProviderBase : IResourceProvider
	{
		#region IResourceProvider

		public string GetString(string group, string key)
		{
			// The UI culture is fixed before the lookup, because GetString(key) without a culture
			// reads the current UI culture.
			SystemContext.Current.CultureManager.EnsureCorrectCurrentUICulture();
			// A blank key returns an empty string before the derived manager is asked.
			if (String.IsNullOrWhiteSpace(key))
				return String.Empty;
			var result = GetResourceManager(group, key).GetString(key);
			// A missing or blank entry falls back to the key. For example, key "Foo" with no
			// resource returns "Foo".
			if (String.IsNullOrWhiteSpace(result))
				return key;
			return result;
		}
		public string GetString(string group, string key, CultureInfo culture)
		{
			SystemContext.Current.CultureManager.EnsureCorrectCurrentUICulture();
			if (String.IsNullOrWhiteSpace(key))
				return String.Empty;
			// An explicit culture is passed through here, yet the UI culture is still ensured
			// first.
			var result = GetResourceManager(group, key).GetString(key, culture);
			if (String.IsNullOrWhiteSpace(result))
				return key;
			return result;
		}

		protected abstract System.Resources.ResourceManager GetResourceManager(string group, string key);

		#endregion

		#region Public

		public override string ToString()
		{
			return "ResourceProviderBase - Zendenia";
		}

		#endregion
	}
}
